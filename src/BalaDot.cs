/*
 * A pooled player bullet that moves along x at 70 units per second. It goes back to its BreedPool
 * after 0.6 seconds or on any trigger contact.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BalaDot : MonoBehaviour
{
	private BreedPool pool;
	
	private Rigidbody MyRigidbody;
	
	private void Awake()
	{
		this.MyRigidbody = base.rigidbody;
	}
	
	private void OnSpawn(BreedPool poolOrigen)
	{
		this.pool = poolOrigen;
		// At 70 units per second for 0.6 s, the bullet covers about 42 units before its timer
		// returns it.
		this.MyRigidbody.velocity = new Vector3(70f, 0f, 0f);
		base.StartCoroutine(this.HacerUnspawn());
	}
	
	private void OnTriggerEnter()
	{
		this.pool.Unspawn(base.gameObject);
	}
	
	private IEnumerator HacerUnspawn()
	{
		yield return new WaitForSeconds(0.6f);
		this.pool.Unspawn(base.gameObject);
	}
	
	private void OnUnspawn()
	{
	}
	
}
