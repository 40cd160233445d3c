/*
 * A stardust pickup. When the player enters its trigger, it credits stardust through Niveles,
 * plays a sound, spawns a pooled effect, adds its points to the accumulated score, and then hides
 * itself. Its animation starts when it comes into view, and it destroys itself once off camera.
 */
using UnityEngine;

public class RecogerStardust : MonoBehaviour {
	
	Transform MyTransform;

	public bool Interlude;
	
	public ScriptControlEstrellas ScriptEstrellas;
	
	/// <summary>
	/// Points passed to AcumularScore for each pickup, shown at the pickup's position.
	/// </summary>
	private int Score=50;

	public ManejadorNiveles Niveles;
	public AudioClip collectsound;

	int TotalStardust=0;
	private tk2dSpriteAnimator Animacion;
	private bool Started=false;

	float TiempoScore;
	PoolStardust ScriptPool;
	ScoreAcumuladoScript ScriptScore;
	
	
	void Awake () {
		MyTransform=transform;
		ScriptPool=GameObject.Find("PoolMuerteStardust").GetComponent<PoolStardust>();
		ScriptScore=GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
	}
	


	void OnTriggerEnter(Collider other) {

		// Only objects tagged Player collect it; other colliders are ignored.
		if(other.gameObject.tag =="Player"){

			Niveles.SubirStardust();
			
			AudioSource.PlayClipAtPoint(collectsound,MyTransform.position);

			ScriptPool.CrearExplosion(MyTransform.position);

			ScriptScore.AcumularScore(Score,MyTransform.position);
				
			// Renderer and collider are switched off, so the pickup can be collected only once.
			gameObject.renderer.enabled=false;
			gameObject.collider.enabled=false;
		}
		
	}


	void TerminarStardust(){
			DestroyObject(gameObject);
	}

	//Activarsprite cuando entra en la cámara y la animación correspondiente

	void OnBecameVisible () {
		enabled = true;
			
		Animacion=gameObject.GetComponent<tk2dSpriteAnimator>();
		Animacion.Play();
		
		
	}
	

	/// <summary>
	/// Leaving the camera destroys the object, whether or not it was collected.
	/// </summary>
	void OnBecameInvisible () {


		DestroyObject(gameObject);
		
		
	}
}
