/*
 * Enemy that, once on screen, follows the Waypoints path through iTween over TimeMove seconds and
 * fires at Dot every 2 s, starting 1 s after it appears. Leaving view stops the animation and
 * firing and destroys the object, so each instance makes one pass.
 */
using UnityEngine;

public class Bibop : MonoBehaviour 
{
	
	private Transform MyTransform;
	private float tparam;
	
	public Transform[] Waypoints;	//Waypoints que recorrerá el enemigo
	public float TimeMove = 3;		//Tiempo que tardará en recorrer los waypoints
	public string TipoLoop = "none";
	public string TipoEase = "linear";
	
	public GameObject Proyectile;
	public float ProyectileVelocity;
	
	public Transform Dot;
	
	private tk2dSpriteAnimator Animacion;
	public AudioClip AudioDisparo;
	public AudioClip ClipStart;
	void OnBecameVisible()
	{
		enabled = true;	
		Animacion = GetComponent<tk2dSpriteAnimator>();
		Animacion.Play();
		
		MyTransform = transform;
		AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		iTween.MoveTo(gameObject, iTween.Hash("path", Waypoints, "time",TimeMove,"easetype",TipoEase,"looptype",TipoLoop));
		InvokeRepeating("Disparar", 1,2);

	}
	
	void OnBecameInvisible()
	{
		Animacion.Stop();
		CancelInvoke("Disparar");
		enabled = false;
		Destroy(gameObject);
	}
	
	void Disparar()
	{
		Vector3 ShootDirection = MyTransform.position - Dot.position;
		
		GameObject ProyectileInstanciado = Instantiate(Proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		// The y velocity is Dot's height minus this object's at the moment of firing, while x is
		// always -ProyectileVelocity.
		ProyectileInstanciado.rigidbody.velocity = new Vector2(-ProyectileVelocity, -ShootDirection.y);
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
		Destroy(ProyectileInstanciado, 2f);
	}
	
}
