/*
 * Flies an enemy left and repeats a cycle: fly, stop, shoot once at the player's height, and
 * resume. Update starts the CambiarDireccion coroutine whenever FinRutina is true and then clears
 * the flag, so only one cycle runs at a time. The coroutine sets the flag again at its end. The
 * player is looked up once in Awake, and the animator is fetched on becoming visible.
 */
using UnityEngine;
using System.Collections;

public class MrCrooper : MonoBehaviour {
	
	public float speed = 4f;
	private Transform MyTransform;
	public GameObject proyectile;
	private Transform PosicionDot;
	public int ProyectileVelocity;
	/// <summary>
	/// Keeps the starting speed so the cycle can restore it after speed is set to 0.
	/// </summary>
	private float SpeedAux;
	private bool Disparo = true;
	private bool FinRutina = true;
	private tk2dSpriteAnimator AnimacionCrooper;
	public AudioClip AudioDisparo;
	public AudioClip ClipStart;
	
	void Awake () 
	{
		MyTransform = transform;
		PosicionDot = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		SpeedAux = speed;
	}

	
	
	
	void Update ()
	{
		MyTransform.Translate(new Vector2(-1,0) * speed * Time.deltaTime);
		if(FinRutina)
		{
			StartCoroutine(CambiarDireccion());
			FinRutina = false;
		}
	}

	/// <summary>
	/// One cycle lasts about 2.25 s: 1.45 s of flight, 0.4 s stopped before the shot and 0.4 s
	/// after it.
	/// </summary>
	IEnumerator CambiarDireccion()
	{
		yield return new WaitForSeconds(1.45f);
			AnimacionCrooper.Play("Quieto");
			speed = 0;
		yield return new WaitForSeconds(0.4f);
		if(Disparo)
		{
			Disparar();
			Disparo = false;
		}
		yield return new WaitForSeconds(0.4f);
			AnimacionCrooper.Play ("Volar");
			speed = SpeedAux;
			Disparo = true;
			FinRutina = true;
	
	}

	void Disparar ()
	{
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);


		// Points from the player to this enemy.
		Vector3 Distancia = MyTransform.position - PosicionDot.transform.position;
		
		GameObject ProyectilInstanciado = Instantiate(proyectile,
		                               MyTransform.position,
		                               Camera.main.transform.rotation) as GameObject;
		// Negating Distancia.y sends the shot toward the player's height: if the enemy is 2 units
		// above the player, the shot falls at 2 units per second.
		ProyectilInstanciado.rigidbody.velocity = new Vector3(-ProyectileVelocity, -Distancia.y,0);
		ProyectilInstanciado.rigidbody.AddRelativeForce(Distancia.normalized, ForceMode.VelocityChange);
		
		// Keeps the new projectile from colliding with its own shooter.
		Physics.IgnoreCollision(collider, ProyectilInstanciado.collider);
		DestroyObject(ProyectilInstanciado, 2.0f);
	}

	void OnBecameVisible()
	{
		this.enabled = true;
		AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		AnimacionCrooper = GetComponent<tk2dSpriteAnimator>();
		AnimacionCrooper.Play();
	}
	
	void OnBecameInvisible()
	{
		this.enabled = false;
		AnimacionCrooper.Stop();
	}
}
