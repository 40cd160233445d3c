/*
 * On becoming visible, this enemy plays its clip and animation, finds the player, picks a random
 * phase in [0, π/2) and starts Delay. Delay waits 0.7 s (1 s when Platforms.platform is iPhone5),
 * then fires a three-shot spread every 1.5 s and enables movement. Four seconds later it switches
 * to diving at the player's height and schedules destruction after 3 more seconds.
 */
using UnityEngine;
using System.Collections;

public class Tridox : MonoBehaviour {
	public float speed = 4f;
	public float height = 2f;
	float push;
	Transform MyTransform;
	public GameObject Proyectile;
	private Transform PosicionDot;
	private float timingOffset;
	private float SpeedAux;
	private bool AtaqueDot;
	private bool DotEnabled;
	private Vector2 Distancia;
	private int ValorY;
	private tk2dSpriteAnimator SpriteAnimacion;
	public AudioClip AudioDisparo;
	public AudioClip ClipStart;

	
	IEnumerator Delay()
	{
		//Tiempo inicio disparo
		if(Platforms.platform == Platform.iPhone5)
		{
			yield return new WaitForSeconds(1f);
		}
		else
		{
			yield return new WaitForSeconds(0.7f);			
		}

		DisparoTridox();
		// The first volley fires at once, and the repeat starts 1.5 s later.
		InvokeRepeating("DisparoTridox",1.5f,1.5f);
		DotEnabled = true;
		yield return new WaitForSeconds(4f);
		// AtaqueDot is set right away, but Distancia stays at its last value until AtacarDot first
		// runs 0.2 s later. Before then it is zero, so the dive starts with no vertical motion.
		InvokeRepeating ("AtacarDot", 0.2f, 0.2f);
		AtaqueDot = true;
		// Destruction comes about 7.7 s after the object becomes visible (0.7 + 4 + 3), or 8 s on
		// iPhone5.
		DestroyObject(gameObject, 3);
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(DotEnabled == true)
		{
			if(AtaqueDot == false)
			{
				// With speed 4 and height 2, the vertical speed swings between -2 and 2 units per
				// second, with a period of 2π/(0.3·4), about 5.2 s. timingOffset shifts the phase
				// so enemies do not bob in step.
				push = Mathf.Sin((Time.timeSinceLevelLoad * 0.3f + timingOffset) * speed) * height;
				MyTransform.Translate(new Vector2(-SpeedAux, push) * Time.deltaTime);
			}
			
			
			else
			{
				// Distancia is enemy minus player, so negating y steers toward the player: 3 units
				// above gives -3 units per second, while x runs at speed plus 12.
				MyTransform.Translate(new Vector2(-speed-12,-Distancia.y) * Time.deltaTime);
			}
			
		}
	
	}
	
	void AtacarDot()
	{
		Distancia = MyTransform.position - PosicionDot.position;
		AtaqueDot = true;
	}	
	
	
	
	/// <summary>
	/// Fires three projectiles from this position with velocity changes of (-10, 0), (-10, 7) and
	/// (-10, -7), and destroys each after 2 s.
	/// </summary>
	void DisparoTridox()
	{
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
			GameObject ProyectilRecto = Instantiate(Proyectile,
			                               MyTransform.position,
			                               Camera.main.transform.rotation) as GameObject;
			GameObject ProyectilArriba = Instantiate(Proyectile,
			                                MyTransform.position,
			                                Camera.main.transform.rotation) as GameObject;
		
		
			GameObject ProyectilAbajo = Instantiate(Proyectile,
			                                MyTransform.position,
			                                Camera.main.transform.rotation) as GameObject;
			ProyectilRecto.rigidbody.AddForce(new Vector2(-10,0), ForceMode.VelocityChange);
			ProyectilArriba.rigidbody.AddForce(new Vector2(-10,7), ForceMode.VelocityChange);
			ProyectilAbajo.rigidbody.AddForce(new Vector2(-10,-7), ForceMode.VelocityChange);
		
		Destroy(ProyectilRecto,2.0f);
		Destroy(ProyectilArriba,2.0f);
		Destroy(ProyectilAbajo,2.0f);
	}
	
	void OnBecameVisible()
	{
		SpriteAnimacion = GetComponent<tk2dSpriteAnimator>();
		this.enabled = true;
		MyTransform = transform;		
		AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		SpriteAnimacion.Play();
		PosicionDot = GameObject.FindGameObjectWithTag("Player").transform;
		timingOffset = Random.value * Mathf.PI / 2;
		SpeedAux = speed;
		StartCoroutine(Delay());
	}
	
	void OnBecameInvisible()
	{
		// Zeroing SpeedAux stops horizontal drift and the shots stop. Both start again when the
		// object becomes visible again.
		SpeedAux = 0;
		CancelInvoke("DisparoTridox");
		SpriteAnimacion.Stop();
		this.enabled = false;
	}
}
