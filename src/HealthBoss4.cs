/*
 * Tracks the world-4 boss's health and runs a one-time death sequence when health falls below 1.
 * The sequence pauses the camera music, awards 5000 score and stops the boss from shooting. It
 * also hides the jetpack, disables touch firing, cancels the countdown and starts explosions at
 * random points. Resplandor times the glow and hides the boss. Update then eases the time scale
 * up, and DestruirBoss hands control back to the player inside a bubble.
 */
using UnityEngine;
using System.Collections;

public class HealthBoss4 : MonoBehaviour {

	public int SaludMaxima=300;
	public int SaludActual=300;
	
	BossWorld4 ScriptBoss;
	public AudioClip SonidoExplosionBoss;
	GameObject BotonMainMenu;
	GameObject BotonRestart;
	Camera CamaraMenuPausa;	
	public float TiempoPath;
	public GameObject Burbuja;
	public GameObject LuzAmarilla;
	
	Transform MyTransform;
	
	GameObject Dot;
	int ContadorSalud=0;
	public Transform[] WaypointBoss;
	public AudioClip ImpactoBoss;
	ControlDotIphone ScriptControlDot;
	public Transform[] PuntosExplosion;
	public ParticleSystem ExplosionFinal;
	bool ActivarTimeScale=false;
	float tparam  = 0f;	
	public TriggerSuelo ScriptSuelo;
	public GameObject JetPack;
	ScoreAcumuladoScript ScriptScore;
	bool Activo=false;
	bool Golpe=false;
	void Awake() {
			ScriptScore=GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
			Dot = GameObject.FindGameObjectWithTag("Player");
			MyTransform = transform;
	}
	
	public void ControlarSaludBoss(int QuitarSalud){
		
		ContadorSalud++;
		AudioSource.PlayClipAtPoint(ImpactoBoss, MyTransform.position);
		SaludActual -=QuitarSalud;
		// A negative QuitarSalud heals the boss, but never past SaludMaxima.
		if (SaludActual>SaludMaxima){
			SaludActual=SaludMaxima;
		}
		if(SaludMaxima<1){
			SaludMaxima=1;
		}
		
	 	 // Golpe makes the sequence run once; later hits still play the impact sound and lower
	 	 // health.
	 	 if (SaludActual <1  && !Golpe){
		Golpe=true;
		SaludActual=0;
		AudioSource Audio= Camera.mainCamera.GetComponent<AudioSource>();
		Audio.Pause();
		StartCoroutine(MoverTexto ()); 
		ScriptBoss=GetComponent<BossWorld4>();
		ScriptBoss.CancelarDisparo();
		ScriptBoss.Comportamiento=2;
			JetPack.active=false;
			InvokeRepeating("ExplosionBoss", 0.2f, 0.2f);
			DisparoSelectivoIphone ScriptDesactivarDisparo=Dot.GetComponent<DisparoSelectivoIphone>();
			ScriptDesactivarDisparo.ActivarTactil=false;
			AudioSource.PlayClipAtPoint(SonidoExplosionBoss, MyTransform.position);
			Cronometro ScriptCrono=GameObject.Find("Crono").GetComponent<Cronometro>();
			ScriptCrono.CancelarCuentaAtras();
			StartCoroutine(Resplandor());
		}
	}
	
	/// <summary>
	/// Activo guarantees the 5000 score is awarded only once.
	/// </summary>
	IEnumerator MoverTexto(){
		if(!Activo){
			Activo=true;
			ScriptScore.AcumularScore(5000,MyTransform.position);
			yield return new WaitForSeconds(1);
		}
	}

	void ExplosionBoss(){
		
			// Random.Range on ints excludes the upper bound, so R is 0 to 5 and PuntosExplosion
			// needs at least six points.
			int R=Random.Range(0,6);
			ParticleSystem ExplosionInstanciada=(ParticleSystem) Instantiate(ExplosionFinal, PuntosExplosion[R].position, Camera.mainCamera.transform.rotation);
			ExplosionInstanciada.Play();
			AudioSource.PlayClipAtPoint(SonidoExplosionBoss, MyTransform.position);
		
		
	}
	
	/// <summary>
	/// The light turns on after 2.5 s, explosions stop and the boss is hidden at 4 s, and the light
	/// turns off at 5.5 s, which starts the time-scale ramp.
	/// </summary>
	IEnumerator Resplandor(){
		yield return new WaitForSeconds(2.5f);
		LuzAmarilla.SetActiveRecursively(true);
		yield return new WaitForSeconds(1.5f);
		CancelInvoke("ExplosionBoss");
		gameObject.renderer.enabled=false;
		yield return new WaitForSeconds(1.5f);
		
		LuzAmarilla.SetActiveRecursively(false);
		ActivarTimeScale=true;
	}
	
	void Update() {
		if(ActivarTimeScale){
		// tparam rises by 2 per second, so timeScale goes from 0.5 to 1 in half a second of scaled
		// time.
		tparam +=Time.deltaTime * 2;
		Time.timeScale=Mathf.Lerp(0.5f,1.0f,tparam);
		if(tparam>= 1.0f){
			DestruirBoss();
			// Clearing the flag makes DestruirBoss run only once.
			ActivarTimeScale=false;
			}
		}
	}
	
	
	/// <summary>
	/// Ends the fight by re-enabling touch firing, marking the scene end on the floor trigger and
	/// stopping the player in a bubble. It then spawns Burbuja 32 units to the right at y 0 and
	/// destroys the boss after 0.3 s.
	/// </summary>
	void DestruirBoss(){
		DisparoSelectivoIphone ScriptActivarDisparo=Dot.GetComponent<DisparoSelectivoIphone>();
		ControlDotIphone ScriptDot=Dot.GetComponent<ControlDotIphone>();
		ScriptSuelo.FinEscena=true;
		ScriptActivarDisparo.ActivarTactil=true;
		ScriptDot.ActivarBurbuja(true);
		ScriptDot.MoverDireccion=Vector3.zero;
		ScriptDot.Velocidad=0;
		Instantiate (Burbuja,new Vector2(MyTransform.position.x+32,0),Camera.mainCamera.transform.rotation);	
		
		Destroy(gameObject,0.3f);
	}
}
