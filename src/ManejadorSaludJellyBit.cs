/*
 * Handles health for the JellyBit enemy in the same way: weapon, bullet and flamethrower triggers
 * flash and pulse the sprite and lower Salud through DecrementaSalud. Unlike the Grousho handler,
 * it has no on-screen flag, so weapon hits count whenever a trigger arrives. ColorEnemy undoes the
 * growth with a relative ScaleAdd. A death removes the JellyBit component, hides the object and
 * removes its collider, then MoverTexto awards Score and destroys the object after one second.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludJellyBit : MonoBehaviour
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
				ScriptPool = GameObject.Find ("PoolMuerteEnemigo").GetComponent<PoolEnemigos> ();
				ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
				// Cached here and again in OnBecameVisible, so ColorEnemy and the death path have
				// the sprite and transform before the enemy is first seen.
				MyTransform = transform;
				SpriteEnemigo = gameObject.GetComponent<tk2dSprite> ();
		}	
		void LateUpdate ()
		{
				// Reset each frame, so Golpe only keeps a second lethal call in the same frame
				// from starting MoverTexto again.
				Golpe = false;
		}

		void OnTriggerEnter (Collider collision)
		{
				if (collision.gameObject.tag == "Player") {
						Anim.Play ();
						AnimArma.Play ();
						ScriptCorazones.QuitarCorazon (true);
				}
				if (collision.gameObject.tag == "ArmaDot") {
						Color MiColorRojo = new Color (221f / 255f, 0f / 255f, 0f / 255, 255f / 255f);

						// The pulse is relative: +0.2 here and −0.2 in ColorEnemy. If the two
						// halves overlap, the sprite only returns to its size once both have
						// finished.
						iTween.ScaleAdd (gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 0.039f, "easetype", "linear"));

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
				// IsLanzallamas is cleared only at the end of ColorEnemy, about 0.079 s later. At
				// 10 damage per tick, a default 20-health JellyBit dies on the second tick.
				if (collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas) {
						IsLanzallamas = true;
						iTween.ScaleAdd (gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 0.039f, "easetype", "linear"));
						StartCoroutine (ColorEnemy ());
						DecrementaSalud (Danyo, false);
				}
		}
		
		/// <summary>
		/// Player and weapon animation references are filled here, so a Player contact before
		/// first becoming visible would find them unset.
		/// </summary>
		void OnBecameVisible ()
		{
				enabled = true;
				AnimArma = GameObject.Find ("ArmaDotMano").GetComponent<Animation> ();
				MyTransform = transform;
				Dot = GameObject.FindGameObjectWithTag ("Player");
				Anim = Dot.GetComponent<Animation> ();
				SpriteEnemigo = gameObject.GetComponent<tk2dSprite> ();
		}
		
		void OnBecameInvisible ()
		{
				// Disabling stops LateUpdate but not a running MoverTexto coroutine.
				enabled = false;
		}
	
		IEnumerator ColorEnemy ()
		{
				yield return new WaitForSeconds (0.039f);

				iTween.ScaleAdd (gameObject, iTween.Hash ("x", -0.2f, "y", -0.2f, "time", 0.04f, "easetype", "linear"));
				
				yield return new WaitForSeconds (0.04f);
				SpriteEnemigo.color = Color.white;
				IsLanzallamas = false;
		}
		IEnumerator MoverTexto ()
		{
				ScriptScore.AcumularScore (Score, MyTransform.position);
				yield return new WaitForSeconds (1f);
				
				TerminarJellyBit ();
		}
	
		void TerminarJellyBit ()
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
						// Removes the enemy's behaviour component before the one-second delay,
						// leaving only the hidden, collider-less shell.
						DestroyObject (GetComponent<JellyBit> ());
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
