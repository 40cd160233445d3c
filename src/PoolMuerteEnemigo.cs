/*
 * Returns a pooled object to the pool that spawned it, 0.8 seconds after spawning. OnSpawn stores
 * that pool, and the object survives scene loads.
 */
using UnityEngine;
using System.Collections;

public class PoolMuerteEnemigo : MonoBehaviour {
	
	private BreedPool pool;

	void Awake () 
	{
		DontDestroyOnLoad(this.gameObject);
	}

	
	
	void OnSpawn (BreedPool poolOrigen)
	{
		pool = poolOrigen;
		StartCoroutine (HacerOnUnspawn());

	}
	
	IEnumerator HacerOnUnspawn()
	{
		yield return new WaitForSeconds(0.8f);
		pool.Unspawn(this.gameObject);
	}

	
	
	
	
	void OnUnspawn ()
	{
		
	}
}
