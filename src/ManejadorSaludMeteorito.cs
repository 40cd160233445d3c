/*
 * Handles health for a meteor, including its score, a saved meteor count and an optional reward
 * spawned on death. References are cached in Awake, so Player contact works before the meteor is
 * visible, while weapon hits wait until OnBecameVisible sets IsEnabled. Scale pulses are 0.1
 * instead of 0.2 and are undone relatively in ColorEnemy. The death branch runs only on the call
 * that takes Salud from above zero to zero or below. Leaving the screen destroys the object
 * outright.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludMeteorito : MonoBehaviour
{
		GameObject Dot;
		public int Salud = 30;
		public int Score = 350;
		protected DibujadorCorazones ScriptCorazones;
		public GameObject EnemigoInstanciado;
		public GameObject Stardust;
		public InstanciarRegalo Regalo;
		private int Danyo = 10;
		ArmasEstado Armas;
		tk2dSprite SpriteMeteorito;
		public AudioClip SoundEnemyDie;
		public AudioClip SoundEnemyHurt;
		public ManejadorNiveles Niveles;
		Transform MyTransform;
		ScoreAcumuladoScript ScriptScore;
		Animation Anim;
		protected Animation AnimArma;
		bool IsEnabled;
		bool IsLanzallamas;
		public bool IsSleeper;
		public Sleeper ScriptSleeper;
		bool Golpe;
		PoolMeteorito ScriptPool;
		int TotalMeteoritos;

		void Awake ()
		{
				ScriptPool = GameObject.Find ("PoolMuerteMeteorito").GetComponent<PoolMeteorito> ();
				ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
				MyTransform = transform;
				Anim = GameObject.FindGameObjectWithTag ("Player").animation;
				AnimArma = GameObject.Find ("ArmaDotMano").animation;
				ScriptCorazones = GameObject.Find ("DibujadorCorazones").GetComponent<DibujadorCorazones> ();
		}

		void OnTriggerEnter (Collider collision)
		{
				if (collision.gameObject.tag == "Player") {
						Anim.Play ();
						AnimArma.Play ();
						ScriptCorazones.QuitarCorazon (true);
				}
				if (collision.gameObject.tag == "ArmaDot" && IsEnabled) {
						// Once health is under 20, this weapon contact removes the collider before
						// the damage, so no further trigger contacts are registered. From the
						// default 30 health, that is the third hit, which also kills.
						if (Salud < 20) {
								Destroy (gameObject.collider);
						}
						Color MiColorRojo = new Color (221f / 255f, 0f / 255f, 0f / 255, 255f / 255f);
			
						if (SpriteMeteorito) {
								SpriteMeteorito.color = MiColorRojo;
						}
			
						iTween.ScaleAdd (gameObject, iTween.Hash ("x", 0.1f, "y", 0.1f, "time", 0.039f, "easetype", "linear"));
			
						StartCoroutine (ColorEnemy ());
			
						DecrementaSalud (Danyo, false);
				}
				
				if (collision.gameObject.tag == "BalaPelota") {
						DecrementaSalud (100, false);
				}
		}
		void LateUpdate ()
		{
				Golpe = false;
		}


		void OnTriggerStay (Collider collision)
		{
				if (collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas) {
						IsLanzallamas = true;
						iTween.ScaleAdd (gameObject, iTween.Hash ("x", 0.1f, "y", 0.1f, "time", 0.039f, "easetype", "linear"));
						StartCoroutine (ColorEnemy ());
						DecrementaSalud (Danyo, false);
				}
		}
	
		void OnBecameVisible ()
		{
				enabled = true;
				IsEnabled = true;
				GetComponent<ExplosionRevivir> ().EnPantalla = true;
				MyTransform = transform;
				Dot = GameObject.FindGameObjectWithTag ("Player");	
				SpriteMeteorito = GetComponent<tk2dSprite> ();
	
		}
		
		/// <summary>
		/// Unlike the other handlers, going off screen destroys the meteor instead of disabling it.
		/// </summary>
		void OnBecameInvisible ()
		{
				Destroy (gameObject);
		}
		IEnumerator ColorEnemy ()
		{
				yield return new WaitForSeconds (0.039f);
		
				iTween.ScaleAdd (gameObject, iTween.Hash ("x", -0.1f, "y", -0.1f, "time", 0.04f, "easetype", "linear"));

				yield return new WaitForSeconds (0.04f);
		
				// Guarded because SpriteMeteorito is only fetched in OnBecameVisible.
				if (SpriteMeteorito) {
						SpriteMeteorito.color = Color.white;
				}

				IsLanzallamas = false;
		}
	
		IEnumerator MoverTexto ()
		{
				ScriptScore.AcumularScore (Score, MyTransform.position);
				yield return new WaitForSeconds (1f);
		}
	
		void TerminarMeteorito ()
		{
				DestroyObject (gameObject);
		}
		
		public void DecrementaSalud (int Damage, bool Boss)
		{
				bool EnemigoPendiente = true;
				bool StardustPendiente = true;
		
				Salud -= Damage;
		
				if (Salud > 0) {
						AudioSource.PlayClipAtPoint (SoundEnemyHurt, transform.position);
				}
		
				// Only the call that crosses zero passes this check. With Salud 10 and Damage 10
				// it becomes 0, and 0 + 10 > 0 runs the branch. A later hit gives −10 + 10 = 0 and
				// is skipped. A bullet of 100 from 30 gives −70, and −70 + 100 > 0 also runs it.
				if (Salud <= 0 && Salud + Damage > 0) {
						if (!Golpe) {
								Golpe = true;
								StartCoroutine (MoverTexto ());
						}
						// The persistent meteor count is capped at 200. A stored 199 becomes 200,
						// and a stored 200 is left as is.
						TotalMeteoritos = PlayerPrefs.GetInt ("TotalMeteoritos");
						if (TotalMeteoritos < 200) {
								TotalMeteoritos += 1;
								PlayerPrefs.SetInt ("TotalMeteoritos", TotalMeteoritos);
						}
						ScriptPool.CrearExplosion (MyTransform.position); 
						AudioSource.PlayClipAtPoint (SoundEnemyDie, MyTransform.position);
						// Nada spawns nothing. Stardust or Enemigo instantiates the matching
						// prefab at the meteor's position, using the main camera's rotation.
						if (Regalo == InstanciarRegalo.Stardust && StardustPendiente) {
								Instantiate (Stardust, MyTransform.position, Camera.main.transform.rotation);
								StardustPendiente = false;
						} else if (Regalo == InstanciarRegalo.Enemigo && EnemigoPendiente) {
								Instantiate (EnemigoInstanciado, MyTransform.position, Camera.main.transform.rotation);
								EnemigoPendiente = false;
						}
						Destroy (gameObject.collider);
						gameObject.renderer.enabled = false;
						// Reports the kill to the assigned Sleeper. ScriptSleeper must be set
						// whenever IsSleeper is true.
						if (IsSleeper) {
								ScriptSleeper.MeteoritoDestruido = true;
						}
				}
		}
		public enum InstanciarRegalo
		{
				Nada,
				Stardust,
				Enemigo
		}
}
