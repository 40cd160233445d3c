/*
 * A sleeping enemy that wakes on its first hit from ArmaDot or Lanzallamas. On that hit it
 * destroys its children, clears ScriptFinal.Is202 when Is202 is set, and plays Despierto. After
 * 0.2 s it adds Score through the score script, rotates upright and chases the player. The second
 * way to wake is external: with IsMeteoro set, setting MeteoritoDestruido makes Update chase
 * without scoring. Either chase destroys the object 2 s after it starts.
 */
using UnityEngine;
using System.Collections;

public class Sleeper : MonoBehaviour {
	
	public float speed = 4f;
	private Transform PosicionDot;
	public int ProyectileVelocity;
	private bool PrimeraVez = true;
	
	private tk2dSpriteAnimator Anim;
	public bool MeteoritoDestruido;
	public bool IsMeteoro;
	public tk2dSpriteAnimator AnimacionZZZ;
	public bool Is202;
	private PrepararFinal ScriptFinal;
	public int Score;
	private ScoreAcumuladoScript ScriptScore;

	/// <summary>
	/// Needs "AcumulacionScore" and the Player in the scene, plus "FinEscena2" when Is202 is set.
	/// </summary>
	void Awake()
	{
		if(Is202)
		{
			ScriptFinal = GameObject.Find("FinEscena2").GetComponent<PrepararFinal>();
		}
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		PosicionDot = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		Anim = GetComponent<tk2dSpriteAnimator>();
	}
	


		

	void Update ()
	{
		// Clearing IsMeteoro makes this branch run once, and clearing PrimeraVez blocks the hit
		// branch afterwards.
		if(IsMeteoro == true && MeteoritoDestruido == true)
		{
			Anim.Play("Despierto");
			PrimeraVez = false;
			IsMeteoro = false;
			Perseguir();
			
		}

	}


	void Perseguir()
	{
		Anim.Play("Volar");
		// The target is the player's position at this moment; the tween does not follow later
		// movement.
		iTween.MoveTo(gameObject, iTween.Hash("position", PosicionDot.position, "speed",16, "easetype", "easeoutquad"));
		// The object is destroyed after 2 s whether or not the tween has arrived.
		DestroyObject(gameObject,2);


	}

	IEnumerator MoverTexto()
	{
		ScriptScore.AcumularScore(Score, transform.position);
		yield return new WaitForSeconds(1f);	
	}








	void OnTriggerEnter (Collider collider)
	{
		//Si el objeto con el que colisiona es un objeto del Dot
		if(collider.gameObject.tag == "ArmaDot" || collider.gameObject.tag == "Lanzallamas")
		{

			// PrimeraVez limits the wake-up to the first qualifying hit.
			if(PrimeraVez == true)
			{
				// Destroys each direct child, including the ZzZz animation started in
				// OnBecameVisible.
				foreach(Transform child in transform)
				{
					if(child != transform)
					{
						Destroy(child.gameObject);
					}
				}
				
				if(Is202 == true)
				{
					ScriptFinal.Is202 = false;
				}
				
				
				
				Anim.Play("Despierto");
				StartCoroutine(Delay());
				PrimeraVez = false;
			}
		}
	}
	
	IEnumerator Delay ()
	{
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(MoverTexto());
		iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0,  "time", 0.5f, "easetype", "easeinoutsine"));
		Perseguir ();
	}
		
	void OnBecameVisible()
	{
		this.enabled = true;
		// Looks up the player and the animator again each time the object comes into view.
		PosicionDot = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		Anim = GetComponent<tk2dSpriteAnimator>();
		Anim.Play();
		transform.Find("ZzZz").GetComponent<tk2dSpriteAnimator>().Play();
	}
	
	void OnBecameInvisible()
	{
		this.enabled = false;
		Anim.Stop();
	}
}
