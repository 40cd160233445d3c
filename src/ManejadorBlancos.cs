/*
 * A target with health. An object tagged Armas that enters its trigger deals the damage read from
 * the Arma prefab's ArmasEstado and is destroyed. If the Player touches it, the target explodes,
 * destroys itself and removes one heart. DecrementaSalud scores the kill by adding Score to the
 * shared accumulated score and passing the new total to ManejadorNiveles.
 */
using System;
using UnityEngine;

public class ManejadorBlancos : MonoBehaviour
{
	public int Salud = 100;
	
	public int Score;
	
	public GameObject Explosion;
	
	public GameObject Arma;
	
	private ArmasEstado Armas;
	
	private int Danyo;
	
	public GameObject ManejadorNivelesArmas;
	
	private ManejadorNiveles Niveles;
	
	public DibujadorCorazones ScriptCorazones;
	
	private void Start()
	{
		this.Armas = this.Arma.GetComponent<ArmasEstado>();
		// Damage is read once at Start, so later changes to the prefab's Damage are not picked up.
		this.Danyo = this.Armas.Damage;
	}
	
	private void Update()
	{
	}
	
	private void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "Armas")
		{
			this.DecrementaSalud(this.Danyo);
			UnityEngine.Object.DestroyObject(collision.gameObject);
		}
		if (collision.gameObject.tag == "Player")
		{
			UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.identity);
			// Destroy is deferred until the end of the frame, so the heart removal below still
			// runs on this object.
			UnityEngine.Object.Destroy(base.gameObject);
			this.ScriptCorazones = ScriptCorazones.GetComponent<DibujadorCorazones>();
			this.ScriptCorazones.QuitarCorazon(true);
		}
	}
	
	public void DecrementaSalud(int Damage)
	{
		// Assumes ManejadorNivelesArmas holds a ManejadorNiveles.
		this.Niveles = this.ManejadorNivelesArmas.GetComponent<ManejadorNiveles>();
		this.Salud -= Damage;
		// Only the hit that takes health to zero scores; further hits in the same frame, before
		// destruction, do not.
		if (this.Salud <= 0 && this.Salud + Damage > 0)
		{
			// The += updates ScoreAcumulado, and the value of that expression, the new total, is
			// what SubirPuntuacion receives. For example, a total of 400 plus a Score of 100
			// passes 500.
			this.Niveles.SubirPuntuacion(GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>().ScoreAcumulado += this.Score);
			UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	
}
