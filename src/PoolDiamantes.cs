/*
 * Awake registers a pool named ExplosionDiamante from the Explosion prefab and preloads 8 items,
 * and Start calls UnspawnAll. CrearExplosion spawns one unrotated explosion at a given position.
 */
using UnityEngine;

public class PoolDiamantes : MonoBehaviour {
	
	public GameObject Explosion;
	
	private BreedPool ExplosionPool;
	
	
	private void Start ()
	{
		ExplosionPool.UnspawnAll();	
	}
	
	
	private void Awake ()
	{
		Breed.Instance().Create("ExplosionDiamante",Explosion);
		ExplosionPool = Breed.Instance().Get("ExplosionDiamante");
		ExplosionPool.Preload(8);
	}
	
	public void CrearExplosion (Vector3 PosicionExplosion)
	{
		ExplosionPool.Spawn(PosicionExplosion, Quaternion.identity);
	}
	
	
}
