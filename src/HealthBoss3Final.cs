using UnityEngine;
using System.Collections;

/// <summary>
/// Boss health for this fight. At zero it runs the death sequence once: it awards score,
/// stops player input and the timer, sets off explosions and then shows the end statistics.
/// </summary>
public class HealthBoss3Final : MonoBehaviour {

	public int SaludMaxima=300;
	public int SaludActual=300;
	public GameObject Explosion;
	BossWorld3Final ScriptBoss;
	public AudioClip SonidoExplosionBoss;
	public float TiempoPath;
	public GameObject PrefabFinEscena;
	public GameObject LuzAmarilla;
	
	
	
	
	Transform MyTransform;
	
	GameObject Dot;
	int ContadorSalud=0;
	public Transform[] WaypointBoss;
	public AudioClip ImpactoBoss;
	ControlDotIphone ScriptControlDot;
	public GameObject Laser;
	public GameObject CuboCuerpo;
	public GameObject CuerpoMetal;
	public Transform[] PuntosExplosion;
	public ParticleSystem ExplosionFinal;
	bool ActivarTimeScale=false;
	float tparam  = 0f;	
	public GameObject JetPack;
	public GameObject[] ScriptDiamanteRojoFinal;
	EstadisticasFinal ScriptEstadisticas;


	ScoreAcumuladoScript ScriptScore;
	bool Activo=false;
	bool Golpe=false;
	
	public HealthBarBoss ScriptBarBoss;
	void Awake() {
			ScriptScore=GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
			ScriptEstadisticas=GameObject.Find("FinEscena").GetComponent<EstadisticasFinal>();
			Dot = GameObject.FindGameObjectWithTag("Player");
			MyTransform = transform;
	}
	/// <summary>
	/// Activo makes sure the 20000 points are only awarded once, even if the boss is hit again
	/// after dying.
	/// </summary>
	IEnumerator MoverTexto(){
		if(!Activo){
			Activo=true;
			ScriptScore.AcumularScore(20000,MyTransform.position);
			yield return new WaitForSeconds(1);
		}
	}
	
	public void ControlarSaludBoss(int QuitarSalud){
		
		ContadorSalud++;
		AudioSource.PlayClipAtPoint(ImpactoBoss, MyTransform.position);
		if(!Golpe) ScriptBarBoss.ChangeHealthBoss();
		SaludActual -=QuitarSalud;
		// A negative QuitarSalud heals, so health is clamped to SaludMaxima.
		if (SaludActual>SaludMaxima){
			SaludActual=SaludMaxima;
		}
		if(SaludMaxima<1){
			SaludMaxima=1;
		}
		
	 	 // Anything below 1 counts as dead, and health is then pinned to 0. Golpe runs the death
	 	 // sequence once; later hits skip the bar it destroys.
	 	 if (SaludActual <1 && !Golpe){
		Golpe=true;
		for(int i=0;i<ScriptDiamanteRojoFinal.Length;i++){
				Destroy(ScriptDiamanteRojoFinal[i]);
		}
		SaludActual=0;
		StartCoroutine(MoverTexto ()); 
		Destroy(ScriptBarBoss.gameObject);
		
		AudioSource Audio= Camera.mainCamera.GetComponent<AudioSource>();
		Audio.Pause();
		ScriptBoss=GetComponent<BossWorld3Final>();
		ScriptBoss.CancelarDisparo();
		ScriptBoss.Comportamiento=2;
		Destroy(CuerpoMetal);
		Destroy(CuboCuerpo);
			JetPack.active=false;
			Dot.GetComponent<ControlDotIphone>().enabled=false;
			// Explosions start after 0.2 s and repeat every 0.2 s until Resplandor cancels them 4
			// s later (2.5 + 1.5).
			InvokeRepeating("ExplosionBoss", 0.2f, 0.2f);
			DisparoSelectivoIphone ScriptDesactivarDisparo=Dot.GetComponent<DisparoSelectivoIphone>();
			ScriptDesactivarDisparo.ActivarTactil=false;
			AudioSource.PlayClipAtPoint(SonidoExplosionBoss, MyTransform.position);
			Cronometro ScriptCrono=GameObject.Find("Crono").GetComponent<Cronometro>();
			ScriptCrono.CancelarCuentaAtras();
			StartCoroutine(Resplandor());
		}
	}

	void ExplosionBoss(){
		
			// Random.Range with ints excludes 6, so PuntosExplosion needs at least six entries.
			int R=Random.Range(0,6);
			ParticleSystem ExplosionInstanciada=(ParticleSystem) Instantiate(ExplosionFinal, PuntosExplosion[R].position, Camera.mainCamera.transform.rotation);
			ExplosionInstanciada.Play();
			Laser.SetActiveRecursively(false);
			AudioSource.PlayClipAtPoint(SonidoExplosionBoss, MyTransform.position);
			Destroy(ExplosionInstanciada.gameObject,0.3f);
		
		
	}
	
	/// <summary>
	/// Timeline: the light turns on at 2.5 s, explosions stop and the boss hides at 4 s, and the
	/// light turns off at 5.5 s. Update then ramps the time scale back and shows the statistics.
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
		// tparam grows at twice deltaTime, so timeScale goes from 0.5 to 1 over half a second;
		// then time stops under the statistics.
		tparam +=Time.deltaTime * 2;
		Time.timeScale=Mathf.Lerp(0.5f,1.0f,tparam);
		if(tparam>= 1.0f){
			ActivarTimeScale=false;
			Time.timeScale=0;
			ScriptEstadisticas.HacerEstadistica(0);
			}
		}
	}
	
	

}
