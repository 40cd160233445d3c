/*
 * Awake registers a pool named ExplosionMeteorito from the Explosion prefab and preloads 8 items,
 * and Start calls UnspawnAll. CrearExplosion spawns one unrotated explosion at a given position.
 */
using UnityEngine;

public class PoolMeteorito : MonoBehaviour {
	
	public GameObject Explosion;
	
	private BreedPool ExplosionPool;
	
	
	private void Start ()
	{
		ExplosionPool.UnspawnAll();	
	}
	
	
	private void Awake ()
	{
		Breed.Instance().Create("ExplosionMeteorito",Explosion);
		ExplosionPool = Breed.Instance().Get("ExplosionMeteorito");
		ExplosionPool.Preload(8);
	}
	
	public void CrearExplosion (Vector3 PosicionExplosion)
	{
		ExplosionPool.Spawn(PosicionExplosion, Quaternion.identity);
	}
	
	
}
