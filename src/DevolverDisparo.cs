/*
 * Sends weapon hits back: a collider tagged ArmaDot spawns a copy of the BalaDevuelta object at
 * the weapon, moving left, while Player contact plays the player and weapon animations and removes
 * a heart. Leaving the screen destroys the object.
 */
using UnityEngine;

public class DevolverDisparo : MonoBehaviour 
{
	private Transform MyTransform;
	
	protected GameObject Proyectil;

	public AudioClip EnemigoInmune;

	protected DibujadorCorazones ScriptCorazones;
	protected Animation Anim;
	private Animation AnimArma;
	
	void Awake()
	{
		ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();

		AnimArma = GameObject.Find("ArmaDotMano").GetComponent<Animation>();
		Anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animation>();
		Proyectil = GameObject.Find("BalaDevuelta");
	}

	void OnBecameVisible()
	{		
		enabled = true;
		MyTransform = transform;
	}

	void OnBecameInvisible()
	{
		enabled = false;
		DestroyObject(gameObject);
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "ArmaDot")
		{
			GameObject Tiro = Instantiate(Proyectil,collider.transform.position,Camera.mainCamera.transform.rotation)as GameObject;
			// Keeps the returned shot from colliding with this enemy as it leaves.
			Physics.IgnoreCollision(MyTransform.collider,Tiro.collider);
			AudioSource.PlayClipAtPoint(EnemigoInmune,MyTransform.position);
			Tiro.rigidbody.velocity = new Vector3(-35,0,0);
		}
		if(collider.gameObject.tag == "Player")
		{
			Anim.Play();
			AnimArma.Play();
			ScriptCorazones.QuitarCorazon(true);
		}
	}

}
