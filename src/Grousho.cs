/*
 * Once visible, the enemy walks left at Speed and DelayDisparo fires five shots. They are 0.3
 * seconds apart except for a last gap of 0.4, and their upward speeds step down through 20, 15,
 * 10, 5 and 0. Each shot checks Activo first and is destroyed after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Grousho : MonoBehaviour 
{
	public float Speed = 23;
	public GameObject proyectile;
	public float proyectilevelocity = 20F;
	private tk2dSpriteAnimator Animacion;
	private Transform MyTransform;
	/// <summary>
	/// This is separate from the built-in enabled: it is only ever set true, on becoming visible,
	/// and it lets Update move the enemy.
	/// </summary>
	private bool Enabled;
	public bool Activo = true;
	public AudioClip AudioDisparo;

	void OnBecameVisible()
	{		
		enabled = true;
		Enabled = true;
		Animacion = GetComponent<tk2dSpriteAnimator>();
		MyTransform = transform;
		Animacion.Play();
		// Each time the object becomes visible another volley starts, and disabling the component
		// does not stop a running coroutine.
		StartCoroutine(DelayDisparo());
	}
	void OnBecameInvisible()
	{
		enabled = false;
	}

	IEnumerator DelayDisparo()
	{
		yield return new WaitForSeconds(0.3f);
		// Shots fall at 0.3, 0.6, 0.9, 1.2 and 1.6 seconds after visibility, each only if Activo
		// is still true at that moment.
		if(Activo)
		{
			AudioSource.PlayClipAtPoint(AudioDisparo,MyTransform.position);
			GameObject Proyectile1 = Instantiate(proyectile,MyTransform.position,Camera.mainCamera.transform.rotation)as GameObject;
			Proyectile1.rigidbody.velocity = new Vector2(-proyectilevelocity,20);
			DestroyObject(Proyectile1,1.5F);
		}

		yield return new WaitForSeconds(0.3f);
		if(Activo)
		{
			AudioSource.PlayClipAtPoint(AudioDisparo,MyTransform.position);
			GameObject Proyectile2 = Instantiate(proyectile,MyTransform.position,Camera.mainCamera.transform.rotation)as GameObject;
			Proyectile2.rigidbody.velocity = new Vector2(-proyectilevelocity,15);
			DestroyObject(Proyectile2,1.5F);
		}

		yield return new WaitForSeconds(0.3f);
		if(Activo)
		{
			AudioSource.PlayClipAtPoint(AudioDisparo,MyTransform.position);
			GameObject Proyectile3 = Instantiate(proyectile,MyTransform.position,Camera.mainCamera.transform.rotation)as GameObject;
			Proyectile3.rigidbody.velocity = new Vector2(-proyectilevelocity,10);
			DestroyObject(Proyectile3,1.5F);
		}


		yield return new WaitForSeconds(0.3f);
		if(Activo)
		{
			AudioSource.PlayClipAtPoint(AudioDisparo,MyTransform.position);
			GameObject Proyectile4 = Instantiate(proyectile,MyTransform.position,Camera.mainCamera.transform.rotation)as GameObject;
			Proyectile4.rigidbody.velocity = new Vector2(-proyectilevelocity,5);
			DestroyObject(Proyectile4,1.5F);
		}
		yield return new WaitForSeconds(0.4f);
		if(Activo)
		{
			AudioSource.PlayClipAtPoint(AudioDisparo,MyTransform.position);
			GameObject Proyectile5 = Instantiate(proyectile,MyTransform.position,Camera.mainCamera.transform.rotation)as GameObject;
			Proyectile5.rigidbody.velocity = new Vector2(-proyectilevelocity,0);
			DestroyObject(Proyectile5,1.5F);
		}
	}
	void Update () 
	{
		if(Enabled)
		{
			// Translate uses local axes, so any rotation of the object changes the walk direction.
			MyTransform.Translate(new Vector2(-Speed,0)*Time.deltaTime);
		}
	}
}
