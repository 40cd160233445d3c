/*
 * Drives a boss diamond: ActivarDiamanteRojo sets it swaying sideways by ValueX in a ping-pong
 * tween and, after TiempoDelayDisparo, fires aimed shots every 2.5 seconds. CancelarProyectil and
 * ReactivarProyectil stop and restart the firing, and weapon hits only play an immune sound.
 */
using UnityEngine;
using System.Collections;

public class DiamanteRojoBoss : MonoBehaviour 
{
	private Transform MyTransform;
	public int ValueX;
	public float TimeDelay,TimeTween;
	public	AudioClip ClipInmune;
	public Transform PosicionDot;
	public GameObject Proyectil;
	public AudioClip ClipDisparo;
	public float TiempoDelayDisparo;
	int VelocidadDisparo;

	void Awake()
	{
		MyTransform = transform;
		// Shots travel 10 units per second on either iPad platform and 15 elsewhere.
		if(Platforms.platform == Platform.iPad || Platforms.platform == Platform.iPadRetina)
		{
			VelocidadDisparo = 10;
		}
		else
		{
			VelocidadDisparo = 15;
		}
	}

	public void ActivarDiamanteRojo()
	{
		iTween.MoveAdd(gameObject,iTween.Hash("x",ValueX,"time",TimeTween,"easetype","easeinoutsine","looptype","pingpong"));
		StartCoroutine(ComenzarComportamiento());
	}

	IEnumerator ComenzarComportamiento()
	{
		yield return new WaitForSeconds(TiempoDelayDisparo);
		InvokeRepeating("DispararProyectil",0.5f,2.5f);
	}

	public void CancelarProyectil()
	{
		CancelInvoke("DispararProyectil");
	}
	public void ReactivarProyectil()
	{
		// Each InvokeRepeating adds its own schedule, so call this only after CancelarProyectil.
		InvokeRepeating("DispararProyectil",0.5f,2.5f);
	}

	void DispararProyectil()
	{
		Vector3 PosicionMio = MyTransform.position - PosicionDot.position;
		GameObject ProyectilInstanciado = Instantiate(this.Proyectil,MyTransform.position,Camera.main.transform.rotation)as GameObject;
		AudioSource.PlayClipAtPoint(ClipDisparo,MyTransform.position);
		// The y speed is the negated height gap to PosicionDot, which bends the shot toward it.
		ProyectilInstanciado.rigidbody.velocity = new Vector2(-VelocidadDisparo,-PosicionMio.y);
		DestroyObject(ProyectilInstanciado,2);
	}

	void OnTriggerEnter(Collider	collider)
	{
		if(collider.gameObject.tag == "ArmaDot")
		{
			AudioSource.PlayClipAtPoint(ClipInmune,transform.position);
		}
	}
}
