/*
 * Moves a gunner left every physics step and fires short-lived projectiles in one of two timing
 * modes. When stopswhenshoot is set, a shot fires whenever the stop timer is at zero, and the
 * timer then counts up to stopswhenshoottime and resets. Otherwise a separate timer fires every
 * timenoshoot seconds. The component is enabled only while visible.
 */
using UnityEngine;

public class Metralleta : MonoBehaviour {
		private Transform Dot;
		public bool isshooting;
		public bool stopswhenshoot;
		public GameObject proyectile;
		public float speed = 6;
		private Transform PuntoDisparo;
		public float timenoshoot = 0.5f;
		private float timewithoutshoot;
		public float proyectilevelocity = 10f;
		public float stopswhenshoottime = 1;
		private float timestoppedwhenshoot;
		private GameObject Proyectile;
		private Transform MyTransform;
		
	
	private void Awake (){
	
	}
	
	private void Start (){	
		Dot = GameObject.FindGameObjectWithTag("Player").transform;
		PuntoDisparo = gameObject.transform;
		MyTransform = gameObject.GetComponent<Transform>();
	}
	
	private void FixedUpdate (){
		// Time.deltaTime inside FixedUpdate is the fixed step, so the default speed of 6 covers 6
		// units per second.
		MyTransform.Translate(new Vector2(-1,0) * speed * Time.deltaTime);
		EvaluarDisparo(Dot);
	}
	
	private void EvaluarDisparo (Transform PosicionDot){
		if (stopswhenshoot){
		if (timestoppedwhenshoot ==0){
			Disparo();
			// On the firing step the timer advances twice, because the next check also sees it
			// above zero. With a 0.02 s step it starts at 0.04, reaches 1 after about 48 more
			// steps, resets, and fires on the step after that.
			timestoppedwhenshoot += Time.deltaTime;
		}
		if (timestoppedwhenshoot >0){
			timestoppedwhenshoot += Time.deltaTime;
		}
		if (timestoppedwhenshoot >= stopswhenshoottime){
			timestoppedwhenshoot = 0;
		}
		
		}else if (!stopswhenshoot){
			timewithoutshoot += Time.deltaTime;
		}
		// In stop mode timewithoutshoot never grows, so this branch fires only in the timed mode.
		if (timewithoutshoot >= timenoshoot){
			Disparo();
			timewithoutshoot =0;
		}
	}
	
	private void Disparo (){
		Proyectile =(GameObject) Instantiate(proyectile,PuntoDisparo.transform.position, Camera.main.transform.rotation);
		// Int Random.Range excludes 6, so vertical speed is a whole number from -6 to 5. Each shot
		// ignores the gunner's collider and is removed after 1 s.
		Proyectile.rigidbody.velocity = new Vector3(-proyectilevelocity,Random.Range(-6,6),0);
		Physics.IgnoreCollision(transform.collider,Proyectile.collider);
		Destroy(Proyectile,1);
	}
	
	private void OnBecameVisible (){
		enabled = true;
	}

	private void OnBecameInvisible (){
		enabled = false;
	}
}
