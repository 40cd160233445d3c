/*
 * Drives one bullet. Awake adjusts the bullet's lifetime for the platform. OnSpawn stores the
 * BreedPool it came from, sets a velocity for the shot type and starts a timer that hands the
 * object back to that pool after ntime seconds. Hitting a trigger or going out of view also ends
 * the bullet. Most types go back to the pool, while ProyectilTriple is destroyed. Pelota is
 * destroyed when it becomes invisible and ignores trigger hits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArmasEstado : MonoBehaviour
{
	public enum TiposDisparo
	{
		Proyectil,
		ProyectilTriple,
		Metralleta,
		MiniMetralleta,
		Lanzallamas,
		Pelota
	}
	
	private BreedPool pool;
	
	public ArmasEstado.TiposDisparo Tipo;
	
	public float ntime;
	
	public bool UseRotation;
	
	public float Aceleracion = 1f;
	
	public int MunicionTotal = 100;
	
	public int MunicionActual = 10;
	
	public int MunicionInicial = 10;
	
	public int Damage = 50;
	
	public float RatioDisparo = 0.4f;
	
	private Transform MyTransform;
	
	private Rigidbody MyRigidbody;
	
	public bool IsBalaDot;
	
	private void Awake()
	{
		// Only these four clone names are kept alive across scene loads.
		if (base.gameObject.name == "BalaPistolaDot(Clone)" || base.gameObject.name == "BalaMetralleta(Clone)" || base.gameObject.name == "BalaMiniMetralleta(Clone)" || base.gameObject.name == "BalaLanzallamas(Clone)")
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
		this.MyTransform = base.transform;
		this.MyRigidbody = base.rigidbody;
		// ntime is the bullet's lifetime in seconds. For example, a serialized 0.5 becomes 0.6 on
		// iPhone5 and 0.45 on iPad or iPadRetina.
		if (Platforms.platform == Platform.iPhone5)
		{
			this.ntime += 0.1f;
		}
		if (Platforms.platform == Platform.iPad || Platforms.platform == Platform.iPadRetina)
		{
			this.ntime -= 0.05f;
		}
	}
	
	public void CambiarTamanyoBala()
	{
		// Adds 4 to every scale axis on each call, so repeated calls keep making the bullet
		// bigger.
		this.MyTransform.localScale += new Vector3(4f, 4f, 4f);
	}
	
	private void OnSpawn(BreedPool poolOrigen)
	{
		this.pool = poolOrigen;
		if (this.Tipo == ArmasEstado.TiposDisparo.Proyectil || this.Tipo == ArmasEstado.TiposDisparo.Metralleta)
		{
			// Proyectil and Metralleta fly straight along x at Aceleracion. ProyectilTriple and
			// Pelota get no velocity here.
			this.MyRigidbody.velocity = new Vector2(this.Aceleracion, 0f);
		}
		if (this.Tipo == ArmasEstado.TiposDisparo.MiniMetralleta)
		{
			// The int overload of Random.Range excludes its maximum, so the y speed is a whole
			// number from -30 to 29, which gives the spread.
			this.MyRigidbody.velocity = new Vector2(this.Aceleracion, UnityEngine.Random.Range(-30, 30));
		}
		if (this.Tipo == ArmasEstado.TiposDisparo.Lanzallamas)
		{
			this.MyRigidbody.velocity = new Vector2(this.Aceleracion, UnityEngine.Random.Range(-10, 10));
		}
		// The timer uses ntime as adjusted in Awake, and it unspawns through the pool stored just
		// above.
		base.StartCoroutine(this.HacerUnspawn());
	}
	
	private void OnTriggerEnter(Collider collider)
	{
		if (this.Tipo != ArmasEstado.TiposDisparo.Pelota && this.Tipo != ArmasEstado.TiposDisparo.ProyectilTriple)
		{
			this.pool.Unspawn(base.gameObject);
		}
		else if (this.Tipo == ArmasEstado.TiposDisparo.ProyectilTriple)
		{
			UnityEngine.Object.DestroyObject(base.gameObject);
		}
	}
	
	private IEnumerator HacerUnspawn()
	{
		// Waits for the lifetime, then hands the object back to the pool it was spawned from.
		yield return new WaitForSeconds(this.ntime);
		this.pool.Unspawn(base.gameObject);
	}
	
	private void OnBecameInvisible()
	{
		if (this.Tipo != ArmasEstado.TiposDisparo.Pelota && this.Tipo != ArmasEstado.TiposDisparo.ProyectilTriple)
		{
			this.pool.Unspawn(base.gameObject);
		}
		else
		{
			UnityEngine.Object.DestroyObject(base.gameObject);
		}
	}
	
}
