/*
 * An enemy projectile. The first time it touches the Player, it destroys itself, removes one heart
 * through DibujadorCorazones, and plays the animations on the player and on ArmaDotMano.
 */
using System;
using UnityEngine;

public class ArmasEstadoEnemigo : MonoBehaviour
{
	private BreedPool pool;
	
	public float Aceleracion = 1f;
	
	private DibujadorCorazones ScriptCorazones;
	
	private float Velocidad;
	
	private float nTime;
	
	private float Direccion;
	
	private bool Activo;
	
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Player" && !this.Activo)
		{
			// Activo is set first so that further trigger events before the deferred Destroy takes
			// effect do nothing.
			this.Activo = true;
			this.ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
			Animation AnimDot = collider.gameObject.animation;
			Animation AnimArma = GameObject.Find("ArmaDotMano").animation;
			// Destroy only takes effect at the end of the frame, so the heart removal and the
			// animations below still run.
			UnityEngine.Object.DestroyObject(base.gameObject);
			this.ScriptCorazones.QuitarCorazon(true);
			AnimDot.Play();
			AnimArma.Play();
		}
	}
	
	private void OnUnspawn()
	{
	}
	
}
