/*
 * Shows a gift that cycles through four reward sprites every 0.3 s while bobbing toward y 5. A
 * weapon hit freezes it and grants the matching reward: a lollipop and a saved crown flag for
 * NivelGuardarDatos, 2000 score, 5000 score, or a Bit with a delayed sound and a capped BitFinal
 * counter. The hit then ends the level with particles, an explosion, removed controls and final
 * music. A boss gift saves the planet flag and runs statistics after 3 s before destroying itself;
 * any other gift just hides and stops the camera scroll.
 */
using UnityEngine;
using System.Collections;

public class MeteoritoRegalo : MonoBehaviour {
		public tk2dSprite[] SpritesRegalo;
		public AudioClip[] SonidosRegalo;
		
		private Transform MyTransform;
		private tk2dSprite SpriteActual;
		private int IndiceSprite;
		public int NivelGuardarDatos ;
		public GameObject BitPrefab;
		public GameObject PiruletaPrefab;
		private tk2dSpriteAnimator ExplosionPrefab;
		public bool IsBoss;
		public AudioClip MusicaFinal;
		public int NivelPlaneta;
		private ScoreAcumuladoScript ScriptScore;
		public GameObject FuegoJetPack;
		public Estadisticas ScriptEstadisticas;
		public bool IsWorld4;
		public ControlDotIphone ScriptControlDot;
		public ParticleSystem Particulas;
		private bool Golpe;
		public TriggerSuelo ScriptSuelo;
		
		
	
	private void Awake (){
		MyTransform = transform;
		SpriteActual = GetComponent<tk2dSprite>();
		// The int Random.Range excludes its maximum, so the first look is entry 0 to 3 and
		// SpritesRegalo needs four entries.
		SpriteActual.spriteId = SpritesRegalo[Random.Range(0,4)].spriteId;
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
	}
	
	private void Start (){
		InvokeRepeating("CambiarSprite",.3f,.3f);
		MyTransform.position = new Vector3(MyTransform.position.x,0,0);
	}
	
	/// <summary>
	/// Cycles entries 0, 1, 2, 3 and wraps: index 4 is reset to 0.
	/// </summary>
	private void CambiarSprite (){
		AudioSource.PlayClipAtPoint(SonidosRegalo[1],MyTransform.position);
		SpriteActual.spriteId = SpritesRegalo[IndiceSprite].spriteId;
		IndiceSprite++;
		if (IndiceSprite >3){
			IndiceSprite= 0;
		}
	}
	
	private void OnTriggerEnter (Collider collider){
		if (collider.tag == "ArmaDot"){
			// Destroying the collider and stopping the cycle freeze the shown reward.
			Destroy(gameObject.collider);
			CancelInvoke("CambiarSprite");
			AudioSource.PlayClipAtPoint(SonidosRegalo[2],MyTransform.position);
			// Golpe lets only the first matching entry pay out, even if sprite ids repeat.
			if (SpriteActual.spriteId == SpritesRegalo[0].spriteId && !Golpe){
				Golpe = true;
				AudioSource.PlayClipAtPoint(SonidosRegalo[0],MyTransform.position);
				Instantiate(PiruletaPrefab,MyTransform.position,Camera.main.transform.rotation);
				// The stored array replaces the new one, so NivelGuardarDatos must index into what
				// PlayerPrefsX returns.
				bool[] listaCorona = new bool[20];
				listaCorona = PlayerPrefsX.GetBoolArray("DatosCorona");
				listaCorona[NivelGuardarDatos] = true;
				PlayerPrefsX.SetBoolArray("DatosCorona",listaCorona);
				ScriptEstadisticas.isCorona = true;
			}
			if (SpriteActual.spriteId == SpritesRegalo[1].spriteId  && !Golpe){
				Golpe = true;
				ScriptScore.AcumularScore(2000,MyTransform.position);
			}
			if (SpriteActual.spriteId == SpritesRegalo[2].spriteId  && !Golpe){
				Golpe = true;
				ScriptScore.AcumularScore(5000,MyTransform.position);
			}
			if (SpriteActual.spriteId == SpritesRegalo[3].spriteId  && !Golpe){
				Golpe = true;
				int PimpolloActuales = PlayerPrefs.GetInt("BitFinal");
				Instantiate(BitPrefab,MyTransform.position,Camera.main.transform.rotation);
				StartCoroutine(DelayPeo());
				// BitFinal is capped at 5: a stored 4 becomes 5, and a stored 5 stays 5.
				if (PimpolloActuales < 5){
					PimpolloActuales ++;
					PlayerPrefs.SetInt("BitFinal",PimpolloActuales);
				}
			}
			
			// These steps run on every weapon hit, whichever reward matched.
			ParticleSystem Particles = Instantiate(Particulas,MyTransform.position,Quaternion.identity)as ParticleSystem;
			Particles.Play();
			DestroyObject(Particles.gameObject,1);
			ScriptControlDot.ActivarBurbuja(false);
			Final ScriptFinal = GameObject.Find("FinEscena").GetComponent<Final>();
			ScriptFinal.QuitarControles();
			if(ScriptSuelo.SueloActivo){
				ScriptControlDot.CambiarGround(true);
			}
			FuegoJetPack.active = false;
			GameObject AnimRevive = Instantiate(Resources.Load("ReviveAnimation",typeof(GameObject))) as GameObject;
			GameObject Explosion = Instantiate(Resources.Load("ExplosionPrefab",typeof(GameObject))) as GameObject;
			Explosion.GetComponent<tk2dSpriteAnimator>().Play();
			DestroyObject(Explosion,.3f);
			StartCoroutine(DelayMusicaFinal());
			
			// Bosses keep the scroll running until Delay has marked the planet and shown
			// statistics.
			if (IsBoss){
				StartCoroutine(Delay());
			}else{
			ScrollAutomaticoNuevo ScriptScroll = Camera.mainCamera.GetComponent<ScrollAutomaticoNuevo>();
			renderer.enabled = false;
			ScriptScroll.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Saves the NivelPlaneta flag and hides the gift at once. After 3 s it shows statistics, stops
	/// the scroll and destroys the gift.
	/// </summary>
	IEnumerator Delay (){
		ScrollAutomaticoNuevo ScriptScroll = Camera.mainCamera.GetComponent<ScrollAutomaticoNuevo>();
		bool[] ListaPlanet = new bool[20];
		ListaPlanet = PlayerPrefsX.GetBoolArray("DatosPlaneta");
		ListaPlanet[NivelPlaneta] = true;
		PlayerPrefsX.SetBoolArray("DatosPlaneta",ListaPlanet);
		renderer.enabled = false;
		yield return new WaitForSeconds(3);
		ScriptEstadisticas.HacerEstadistica(0);
		ScriptScroll.enabled = false;
		Destruir();
	}
	
	IEnumerator DelayPeo (){
		yield return new WaitForSeconds(.1f);
		AudioSource.PlayClipAtPoint(SonidosRegalo[3],MyTransform.position);
	}
	
	IEnumerator DelayMusicaFinal (){
		AudioSource MusicaCamara = Camera.mainCamera.GetComponent<AudioSource>();
		yield return new WaitForSeconds(.3f);
		MusicaCamara.loop =false;
		MusicaCamara.clip = MusicaFinal;
		MusicaCamara.Play();
		
	}
	
	private void Destruir (){
		DestroyObject(gameObject);
	}
	
	private void ActivarTween (){
		iTween.MoveTo(gameObject, iTween.Hash("y",5,"time",3,"looptype","pingpong","easetype","easeinoutsine"));
		
	}
	
	private void OnBecameVisible (){
		enabled = true;
		ActivarTween();
	}
	
	private void OnBecameInvisible (){
		enabled = false;
	}
	}
