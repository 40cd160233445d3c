/*
 * Tracks this enemy's health and reacts to triggers: Player contact, ArmaDot weapon hits,
 * BalaPelota ball bullets and Lanzallamas flamethrower contact. Each hit tints the sprite red,
 * briefly enlarges it and calls DecrementaSalud, and ColorEnemy later restores the colour and
 * size. The player and weapon references are filled in OnBecameVisible, so a Player contact before
 * the enemy has been on screen finds them unset. On death the Tridox or Grousho component is
 * removed, the object is hidden and loses its collider, and MoverTexto awards Score and destroys
 * the object one second later.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludGrousho : MonoBehaviour
{
		GameObject Dot;
		public int Salud = 20;
		public int Score = 250;
		public DibujadorCorazones ScriptCorazones;
		public bool IsTridox;
		private int Danyo = 10;
		ArmasEstado Armas;
		tk2dAnimatedSprite SpriteEnemigo;
		public AudioClip SoundEnemyDie;
		public AudioClip SoundEnemyHurt;
		Transform MyTransform;
		float TiempoScore;
		Animation Anim;
		Animation AnimJetPack;
		Animation AnimArma;
		Vector3 TamanyoInicial;
		/// <summary>
		/// Set only while on screen. Trigger messages still reach a disabled component, so this
		/// flag is what blocks weapon hits off screen.
		/// </summary>
		bool IsEnabled;
		bool IsLanzallamas;
		bool Golpe;
		PoolEnemigos ScriptPool;
		ScoreAcumuladoScript ScriptScore;

		void Awake ()
		{
				ScriptPool = GameObject.Find ("PoolMuerteEnemigo").GetComponent<PoolEnemigos> ();
				ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
		}

		void LateUpdate ()
		{
				// Cleared every frame, so Golpe only merges several deaths in the same frame into
				// one score award.
				Golpe = false;
		}
	
		void OnTriggerEnter (Collider collision)
		{
				if (collision.gameObject.tag == "Player") {
						Anim.Play ();
						AnimArma.Play ();
						AnimJetPack.Play ();
						ScriptCorazones.QuitarCorazon (true);
				}
				if (collision.gameObject.tag == "ArmaDot" && IsEnabled) {
						Color MiColorRojo = new Color (221f / 255f, 0f / 255f, 0f / 255, 255f / 255f);

						// Grows the sprite by 0.2 over 0.039 s. ColorEnemy then scales it to
						// TamanyoInicial instead of subtracting, so overlapping hits do not keep
						// enlarging it.
						iTween.ScaleAdd (gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 0.039f, "easetype", "linear"));
			
						if (SpriteEnemigo) {
								SpriteEnemigo.color = MiColorRojo;
						}

						StartCoroutine (ColorEnemy ());

						// With the default Salud of 20 and Danyo of 10, the second weapon hit
						// kills.
						DecrementaSalud (Danyo, false);
				}

				if (collision.gameObject.tag == "BalaPelota") {
						DecrementaSalud (100, false);
				}
		}

		void OnTriggerStay (Collider collision)
		{
				// IsLanzallamas stays true until ColorEnemy ends, so a continuous flame deals one
				// tick roughly every 0.079 s.
				if (collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas) {
						IsLanzallamas = true;
						StartCoroutine (ColorEnemy ());
						DecrementaSalud (Danyo, false);
				}
		}
	
		void OnBecameVisible ()
		{
				enabled = true;
				IsEnabled = true;
				AnimArma = GameObject.Find ("ArmaDotMano").GetComponent<Animation> ();
				AnimJetPack = GameObject.Find ("JetPack").GetComponent<Animation> ();
				MyTransform = transform;
				Dot = GameObject.FindGameObjectWithTag ("Player");
				Anim = Dot.GetComponent<Animation> ();
				SpriteEnemigo = gameObject.GetComponent<tk2dAnimatedSprite> ();
				// Records the resting scale on each appearance, so ColorEnemy returns the sprite
				// to this size.
				TamanyoInicial = MyTransform.transform.localScale;
		}
	
		void OnBecameInvisible ()
		{
				IsEnabled = false;
				enabled = false;
		}
	
		IEnumerator ColorEnemy ()
		{
				yield return new WaitForSeconds (0.039f);
		
				iTween.ScaleTo (gameObject, iTween.Hash ("x", TamanyoInicial.x, "y", TamanyoInicial.y, "time", 0.04f, "easetype", "linear"));

				yield return new WaitForSeconds (0.04f);
		
				SpriteEnemigo.color = Color.white;
		
				IsLanzallamas = false;
		}

		IEnumerator MoverTexto ()
		{
				ScriptScore.AcumularScore (Score, MyTransform.position);
				yield return new WaitForSeconds (1f);
				TerminarFloaBit ();
		}
	
		void TerminarFloaBit ()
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

						if (IsTridox) {
								Destroy (GetComponent<Tridox> ());
						} else {
								Destroy (GetComponent<Grousho> ());
						}
						// Disabling the component when it goes off screen does not stop this
						// coroutine, which still destroys the object after one second.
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
