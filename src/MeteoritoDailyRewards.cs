/*
 * Shows a gift that cycles through four reward sprites every 0.3 s while bobbing between its start
 * height and y 5. A weapon hit freezes the sprite on screen and grants the reward it matches: a
 * daily star, 200 stardust, a shop heart value or a shop bullet value, each stored in PlayerPrefs
 * and shown in the statistics objects. The same hit then ends the level. It removes controls,
 * plays particles and an explosion, stops camera auto-scroll and switches the camera music to a
 * final clip. The reward's scale tween then calls Destruir to clear the reward objects and the
 * gift itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MeteoritoDailyRewards : MonoBehaviour {
		public tk2dSprite[] SpritesRegalo;
		public AudioClip[] SonidosRegalo;
		
		private Transform MyTransform;
		private tk2dSprite SpriteActual;
		private int IndiceRegalo;
		
		public GameObject EstrellaPrefab;
		public GameObject HeartPrefab;
		public GameObject BulletPrefab;
		public GameObject StardustPrefab;
		public GameObject EstrellaEstadisticas;
		public GameObject[] HeartEstadisticas;
		public GameObject[] BulletEstadisticas;
		public GameObject StardustEstadisticas;
		public tk2dSpriteAnimator ExplosionPrefab;
		public AudioClip MusicaFinal;
		public Text LabelStardust;
		private ScoreAcumuladoScript ScriptScore;
		public GameObject FuegoJetPack;
		public ControlDotIphone ScriptControlDot;
		public ParticleSystem Particulas;
		private bool Golpe;
		public TriggerSuelo ScriptSuelo;
		
	
	private void Awake (){
		MyTransform = transform;
		SpriteActual = GetComponent<tk2dSprite>();
		// The int Random.Range excludes its maximum, so the first look is one of entries 0 to 3;
		// SpritesRegalo needs at least four entries.
		SpriteActual.spriteId = SpritesRegalo[Random.Range(0,4)].spriteId;
	}
	
	private void Start (){
		InvokeRepeating("CambiarSprite",.3f,.3f);
		// Y and z are flattened to 0; the pingpong tween started on visibility then moves y
		// between there and 5 over 3 s.
		MyTransform.position = new Vector3(MyTransform.position.x,0,0);
	}
	
	/// <summary>
	/// Each tick plays SonidosRegalo[1] and shows entries 0, 1, 2, 3 in turn, whatever the random
	/// start was. After entry 3, the index becomes 4 and is reset to 0.
	/// </summary>
	private void CambiarSprite (){
		AudioSource.PlayClipAtPoint(SonidosRegalo[1],MyTransform.position);
		SpriteActual.spriteId = SpritesRegalo[IndiceRegalo].spriteId;
		IndiceRegalo++;
		if (IndiceRegalo >3){
			IndiceRegalo= 0;
		}
	}
	
	private void OnTriggerEnter (Collider collider){
		if (collider.tag == "ArmaDot"){
			// Destroying the collider and stopping the cycle freeze the shown reward.
			Destroy(gameObject.collider);
			CancelInvoke("CambiarSprite");
			AudioSource.PlayClipAtPoint(SonidosRegalo[2],MyTransform.position);
			// The reward is chosen by matching the shown sprite id against each entry. Golpe lets
			// only the first match pay, so duplicate ids in SpritesRegalo still grant one reward.
			if (SpriteActual.spriteId == SpritesRegalo[0].spriteId && !Golpe){
				Golpe = true;
				AudioSource.PlayClipAtPoint(SonidosRegalo[0],MyTransform.position);
				// After 1 s the tween's oncomplete calls Destruir on this object, which removes
				// all four reward objects and the gift.
				iTween.ScaleAdd(EstrellaPrefab,iTween.Hash("x",2,"y",2,"time",1,"easetype","linear", "oncomplete","Destruir","oncompletetarget",gameObject));	
				EstrellaEstadisticas.SetActive(true);
				// GetInt returns 0 for a missing key, so the first star ever stores 1.
				int Stars = PlayerPrefs.GetInt("EstrellasDaily");
				Stars++;
				PlayerPrefs.SetInt("EstrellasDaily",Stars);
				
			}
			if (SpriteActual.spriteId == SpritesRegalo[1].spriteId && !Golpe){ 
				Golpe = true;
				AudioSource.PlayClipAtPoint(SonidosRegalo[0],MyTransform.position);
				iTween.ScaleAdd(StardustPrefab,iTween.Hash("x",2,"y",2,"time",1.2f,"easetype","linear", "oncomplete","Destruir","oncompletetarget",gameObject));	
				LabelStardust.gameObject.SetActive(true);
				StardustEstadisticas.SetActive(true);
				int Stardusts = PlayerPrefs.GetInt("TotalStardusts");
				// Adds to the stored total: a stored 300 becomes 500.
				Stardusts +=200;
				PlayerPrefs.SetInt("TotalStardusts",Stardusts);
			}
			if (SpriteActual.spriteId == SpritesRegalo[2].spriteId && !Golpe){
				Golpe = true;
				AudioSource.PlayClipAtPoint(SonidosRegalo[0],MyTransform.position);
				iTween.ScaleAdd(HeartPrefab,iTween.Hash("x",2,"y",2,"time",1,"easetype","linear", "oncomplete","Destruir","oncompletetarget",gameObject));	
				for (int i = 0;	i <HeartEstadisticas.Length;i++){
					HeartEstadisticas[i].SetActive(true);
				}
				// Heart and bullet rewards store fixed values rather than adding to what is
				// stored.
				PlayerPrefs.SetInt("ShopHeart",3);
			}
			if (SpriteActual.spriteId == SpritesRegalo[3].spriteId && !Golpe){ 
				Golpe = true;
				AudioSource.PlayClipAtPoint(SonidosRegalo[0],MyTransform.position);
				iTween.ScaleAdd(BulletPrefab,iTween.Hash("x",2,"y",2,"time",1,"easetype","linear", "oncomplete","Destruir","oncompletetarget",gameObject));	
				for (int i =0; i < BulletEstadisticas.Length;i++){
					BulletEstadisticas[i].SetActive(true);
				}
				PlayerPrefs.SetInt("ShopBullet",2);
			}
			
			// Everything from here runs on every weapon hit, whichever reward matched.
			ParticleSystem Particles = Instantiate(Particulas,MyTransform.position,Quaternion.identity)as ParticleSystem;
			Particles.Play();
			DestroyObject(Particles.gameObject,1);
			ScriptControlDot.ActivarBurbuja(false);
			GameObject.Find("FinEscena").GetComponent<Final>().QuitarControles();
			// The player's ground state is restored only when the floor trigger reports it active.
			if(ScriptSuelo.SueloActivo){
				ScriptControlDot.CambiarGround(true);
			}
			FuegoJetPack.active = false;
			GameObject Explosion = Instantiate(Resources.Load("ExplosionPrefab",typeof(GameObject))) as GameObject;
			Explosion.GetComponent<tk2dSpriteAnimator>().Play();
			Debug.Log("DEs");
			DestroyObject(Explosion,.3f);
			
			// The camera's AudioSource is captured before a 0.3 s wait, then switched to the
			// non-looping final clip.
			StartCoroutine(DelayMusicaFinal());
			ScrollAutomaticoNuevo ScriptScroll = Camera.mainCamera.GetComponent<ScrollAutomaticoNuevo>();
			renderer.enabled = false;
			// Hiding the renderer and stopping the auto-scroll leave the object in place until
			// Destruir runs from the tween.
			ScriptScroll.enabled = false;
		}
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
		DestroyObject(EstrellaPrefab);
		DestroyObject(BulletPrefab);
		DestroyObject(HeartPrefab);
		DestroyObject(StardustPrefab);
		DestroyObject(gameObject);
	}
	
	private void ActivarTween (){
		iTween.MoveTo(gameObject, iTween.Hash("y",5,"time",3,"looptype","pingpong","easetype","easeinoutsine"));
		
	}
	
	
	
	private void OnBecameVisible (){
		enabled = true;
		ActivarTween();
	}
	
	/// <summary>
	/// Disabling the component does not cancel InvokeRepeating, so the sprite cycle keeps ticking
	/// off-screen.
	/// </summary>
	private void OnBecameInvisible (){
		enabled = false;
	}
	}
