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
	
	/// <summary>
	/// Activo makes the hit count once even if several trigger events arrive before destruction.
	/// </summary>
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Player" && !this.Activo)
		{
			this.Activo = true;
			this.ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
			Animation animation = collider.gameObject.animation;
			Animation animation2 = GameObject.Find("ArmaDotMano").animation;
			// Destruction is deferred to frame end, so the heart removal and animations below
			// still run.
			UnityEngine.Object.DestroyObject(base.gameObject);
			this.ScriptCorazones.QuitarCorazon(true);
			animation.Play();
			animation2.Play();
		}
	}
	
	private void OnUnspawn()
	{
	}
	
}
