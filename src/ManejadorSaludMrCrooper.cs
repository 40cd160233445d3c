/*
 * Health handler for the MrCrooper enemy with the same trigger and death flow as the other
 * handlers, but hits only tint the sprite red without any scale pulse. Player and weapon
 * animations are fetched in OnBecameVisible, which also flags ExplosionRevivir as on screen. A
 * death removes the MrCrooper component, hides the object and removes its collider, then
 * MoverTexto adds Score and destroys the object after one second.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludMrCrooper : MonoBehaviour
{
		GameObject Dot;
		public int Salud = 20;
		public int Score = 250;
		public DibujadorCorazones ScriptCorazones;
		private int Danyo = 10;
		ArmasEstado Armas;
		tk2dSprite SpriteEnemigo;
		public AudioClip SoundEnemyDie;
		public AudioClip SoundEnemyHurt;		
		Transform MyTransform;
		float TiempoScore;
		Animation Anim;
		Animation AnimArma;
		bool IsLanzallamas;
		bool Golpe;
		PoolEnemigos ScriptPool;
		ScoreAcumuladoScript ScriptScore;
		void Awake ()
		{
				ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
				ScriptPool = GameObject.Find ("PoolMuerteEnemigo").GetComponent<PoolEnemigos> ();
				MyTransform = transform;
				SpriteEnemigo = GetComponent<tk2dSprite> ();
		}
		void LateUpdate ()
		{
				Golpe = false;
		}
			
		void OnTriggerEnter (Collider collision)
		{
				if (collision.gameObject.tag == "Player") {
						Anim.Play ();
						AnimArma.Play ();
						ScriptCorazones.QuitarCorazon (true);
				}
				// There is no on-screen check here, so weapon hits count even while the component
				// is disabled off screen.
				if (collision.gameObject.tag == "ArmaDot") {
						Color MiColorRojo = new Color (221f / 255f, 0f / 255f, 0f / 255, 255f / 255f);
			
						if (SpriteEnemigo) {
								SpriteEnemigo.color = MiColorRojo;
						}
			
						StartCoroutine (ColorEnemy ());
			
						DecrementaSalud (Danyo, false);
						
						
				}
				
				if (collision.gameObject.tag == "BalaPelota") {
						DecrementaSalud (100, false);
				}
		}
		
		void OnTriggerStay (Collider collision)
		{
				// One flame tick per ColorEnemy cycle: about 0.079 s, set by its two waits.
				if (collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas) {
						IsLanzallamas = true;
						StartCoroutine (ColorEnemy ());
						DecrementaSalud (Danyo, false);
				}
		}
	
		void OnBecameVisible ()
		{
				enabled = true;
				// Requires an ExplosionRevivir component on the same object.
				GetComponent<ExplosionRevivir> ().EnPantalla = true;
				SpriteEnemigo = GetComponent<tk2dSprite> ();
				AnimArma = GameObject.Find ("ArmaDotMano").GetComponent<Animation> ();
				MyTransform = transform;
				Dot = GameObject.FindGameObjectWithTag ("Player");	
				Anim = Dot.GetComponent<Animation> ();
		}
	
		void OnBecameInvisible ()
		{
				enabled = false;
		}
		IEnumerator ColorEnemy ()
		{
				// The two waits only delay the colour reset and the flame re-arm. No scale change
				// happens between them.
				yield return new WaitForSeconds (0.039f);
				yield return new WaitForSeconds (0.04f);
		
				SpriteEnemigo.color = Color.white;
		
				IsLanzallamas = false;
		}

		IEnumerator MoverTexto ()
		{
				ScriptScore.AcumularScore (Score, MyTransform.position);
				yield return new WaitForSeconds (1f);
				
				TerminarMrCrooper ();
		}
	
		void TerminarMrCrooper ()
		{
				DestroyObject (gameObject);
		}
		
		public void DecrementaSalud (int Damage, bool Boss)
		{
				Salud -= Damage;
		
				if (Salud > 0) {
						AudioSource.PlayClipAtPoint (SoundEnemyHurt, transform.position);
				}
		
				if (Salud <= 0) {
						Destroy (GetComponent<MrCrooper> ());
						// Golpe is cleared in LateUpdate, so this only stops a second lethal call
						// in the same frame from awarding Score twice.
						if (!Golpe) {
								Golpe = true;
								StartCoroutine (MoverTexto ());
						}				
						ScriptPool.CrearExplosion (MyTransform.position); 
						AudioSource.PlayClipAtPoint (SoundEnemyDie, MyTransform.position);
						Destroy (gameObject.collider);
						gameObject.renderer.enabled = false;
				}
		}
}
