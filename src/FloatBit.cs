/*
 * Fires a projectile straight up every TimeShoot seconds from Start, removes each one after 1.5
 * seconds, and plays its sprite animation while visible.
 */
using UnityEngine;

public class FloatBit : MonoBehaviour 
{
	public GameObject proyectile;
	public float Speed = 1;
	public float TimeShoot = 1.2f;
	public float proyectilevelocity = 10F;
	public 	AudioClip AudioDisparo;

	private Transform MyTransform;
	private tk2dSpriteAnimator Animacion;
	
	void Start () 
	{
		MyTransform = transform;

		InvokeRepeating("Disparo",TimeShoot,TimeShoot);
	}

	void Disparo()
	{
		GameObject Proyectile = Instantiate(proyectile,MyTransform.position,Camera.main.transform.rotation)as GameObject;
		Proyectile.rigidbody.velocity = new Vector2(0,proyectilevelocity);
		AudioSource.PlayClipAtPoint(AudioDisparo,MyTransform.position);
		DestroyObject(Proyectile,1.5F);
	}

	void OnBecameVisible()
	{		
		Animacion = GetComponent<tk2dSpriteAnimator>();
		enabled = true;
		Animacion.Play();
	}
	void OnBecameInvisible()
	{
		// Nothing in this class restarts the repeat, so once off screen it stops shooting.
		CancelInvoke("Disparo");
		enabled = false;
	}
}
