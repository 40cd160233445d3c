/*
 * Enemy that, once on screen, rises by Altura with MathFx.Berp easing while drifting sideways,
 * then stops and fires a three-shot burst at Dot. OnBecameVisible records the start and target
 * heights and sets Started, and Update advances tparam and hands off to the Disparo coroutine when
 * it reaches 1. The object is destroyed when it leaves view.
 */
using UnityEngine;
using System.Collections;

public class BerpTween : MonoBehaviour {

	private Transform MyTransform;
	private float tparam;
	public float Velocidad = -0.01f;
	
	public float Altura;
	private float ValorY;
	private float ValorYAux;
	private float ValorRotacion;
	private float ValorYMax;
	public float TiempoEspera = 0.5f;
	public Transform Dot;
	
	private bool Started;
	
	public GameObject Proyectile;
	public float ProyectileVelocity;
	
	private tk2dSpriteAnimator Animacion;
	
	public AudioClip AudioDisparo;
	public AudioClip ClipStart;
	// Update is called once per frame
	void Update () 
	{
		if(Started)
		{
			// At rate 1.5 the rise lasts about 0.67 s; the x step below is Velocidad per frame,
			// not scaled by time.
			tparam += Time.deltaTime * 1.5f;
			ValorY = MathFx.Berp(ValorYAux,ValorYMax, tparam);
			if(tparam >=1)
			{
				Disparar();
				Started = false;
				tparam = 0;
			}
		
			MyTransform.position = new Vector2(MyTransform.position.x + Velocidad, ValorY);
		
		}
	}
	
	void Disparar()
	{
		StartCoroutine(Disparo());
	}
	
	IEnumerator Disparo()
	{
		// The y velocity is Dot's height minus this object's, taken again before each shot.
		Vector3 ShootDirection = MyTransform.position - Dot.position;
		GameObject ProyectileInstanciado = Instantiate(Proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		ProyectileInstanciado.rigidbody.velocity = new Vector2(-ProyectileVelocity, -ShootDirection.y);
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
		yield return new WaitForSeconds(0.5f);
		
		ShootDirection = MyTransform.position - Dot.position;
		GameObject ProyectileInstanciado2 = Instantiate(Proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		ProyectileInstanciado2.rigidbody.velocity = new Vector2(-ProyectileVelocity, -ShootDirection.y);
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
		
		
		yield return new WaitForSeconds(0.5f);
		
		ShootDirection = MyTransform.position - Dot.position;
		GameObject ProyectileInstanciado3 = Instantiate(Proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		ProyectileInstanciado3.rigidbody.velocity = new Vector2(-ProyectileVelocity, -ShootDirection.y);
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
		
		// Lifetimes count from the third shot, so the first projectile lasts about 2 s, the second
		// 1.5 s and the third 1 s.
		Destroy(ProyectileInstanciado,1f);
		Destroy(ProyectileInstanciado2,1f);
		Destroy(ProyectileInstanciado3,1f);
	}
	
	void OnTriggerEnter(Collider collider)
	{	
		if(collider.tag == "ArmaDot")
		{
			// Only affects a rise started by a later OnBecameVisible, since ValorYMax is fixed
			// when the rise begins.
			Altura += 0.5f;
		}
	}
	
	void OnBecameVisible()
	{
		enabled = true;
		MyTransform = transform;
		
		AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		
		Animacion = GetComponent<tk2dSpriteAnimator>();
		Animacion.Play();
		ValorYAux = MyTransform.position.y;
		ValorYMax = ValorYAux + Altura;
		Started = true;
	}
	
	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
}
