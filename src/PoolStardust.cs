/*
 * Awake registers a pool named ExplosionStardust from the Explosion prefab and preloads 10 items,
 * and Start calls UnspawnAll. CrearExplosion spawns one unrotated explosion at a given position.
 */
using UnityEngine;

public class PoolStardust : MonoBehaviour {
	
	public GameObject Explosion;
	
	private BreedPool ExplosionPool;
	
	
	private void Start ()
	{
		ExplosionPool.UnspawnAll();	
	}
	
	
	private void Awake ()
	{
		Breed.Instance().Create("ExplosionStardust",Explosion);
		ExplosionPool = Breed.Instance().Get("ExplosionStardust");
		ExplosionPool.Preload(10);
	}
	
	public void CrearExplosion (Vector3 PosicionExplosion)
	{
		ExplosionPool.Spawn(PosicionExplosion, Quaternion.identity);
	}
	
	
}
