/*
 * Enemy that flies left at Speed and, while on screen, fires every 1.45 s toward the height of the
 * object tagged Player, which Awake looks up once.
 */
using UnityEngine;

public class BonkerFly : MonoBehaviour 
{
	private Transform PosicionDot;
	public GameObject proyectile;
	private Transform MyTransform;
	private tk2dSpriteAnimator Animacion;
	
	public AudioClip AudioDisparo;
	public AudioClip ClipStart;
	
	public float Speed = 1;
	public float proyectilevelocity = 10f;
	
	void Awake()
	{
		PosicionDot = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		MyTransform = transform;
	}
	
	void FixedUpdate()
	{
		transform.Translate(new Vector2(-1 * Speed, 0) * Time.deltaTime);
	}

	void Disparo()
	{
		Vector3 ShootDirection = MyTransform.position - PosicionDot.transform.position;
		
		GameObject ProyectileInstanciado = Instantiate(proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		ProyectileInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity, -ShootDirection.y);
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
		// Adds one unit of speed, in the projectile's local axes, along the direction from the
		// player to this enemy; e.g. with no camera rotation and the player level to the left, x
		// speed goes from -10 to -9.
		ProyectileInstanciado.rigidbody.AddRelativeForce(ShootDirection.normalized, ForceMode.VelocityChange);
		Physics.IgnoreCollision(MyTransform.collider, ProyectileInstanciado.collider);
		Destroy (ProyectileInstanciado, 1.5f);
		
	}

	void OnBecameVisible()
	{
		enabled = true;	
		Animacion = GetComponent<tk2dSpriteAnimator>();
		AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		Animacion.Play();
		InvokeRepeating("Disparo", 1.45f,1.45f);
	}
	
	void OnBecameInvisible()
	{
		CancelInvoke("Disparo");
		Animacion.Stop();
		enabled = false;
	}
}
