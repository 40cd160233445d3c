/*
 * Tracks player hits with three heart slots and up to three shield hearts, and runs death and
 * revive. QuitarCorazon lets through at most one change per 1.37 s. ActivarQuitarCorazon either
 * uses up a shield heart, saving the new count under ShopHeart, or moves Indice and redraws the
 * hearts. Dead turns off the player, slows time and freezes the boss chosen by BossComportamiento.
 * After 0.7 s, DestruirDot shows the stats and revive UI and pauses the game. Revive restarts the
 * player's countdown, and DelayRevive puts time, audio and visibility back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Holoville.HOTween;

public class DibujadorCorazones : MonoBehaviour {
	
	public UnityEngine.UI.Image[] Corazon1;
	public UnityEngine.UI.Image[] Corazon2;
	public UnityEngine.UI.Image[] Corazon3;
	public UnityEngine.UI.Image[] CorazonShield;
	public GameObject CamaraEstadisticas;
	
	public ShopManager BotonHeart;
	protected ControlDotIphone ScriptControlDot;
	protected bool IsHeartShield;
	/// <summary>
	/// Number of hearts lost, kept between 0 and 3. A hit adds 1 and a regained life takes 1 away.
	/// </summary>
	private int Indice ;
	public AudioClip HitSound;
	public AudioClip LifeSound;
	/// <summary>
	/// Loaded from ShopHeart and capped at 3 by AddShieldHeart. CorazonShield[count-1] is always
	/// the top shield image.
	/// </summary>
	protected int CantidadCorazonesShield;
	public AudioClip DieSound;
	private Transform PosicionSonido;
	private tk2dTextMesh TextoVidas;
	/// <summary>
	/// True while a hit can register. QuitarCorazon clears it for the 1.37 s window.
	/// </summary>
	public bool HitDot = true;
	private ParticleSystem JetPackAnimObj;
	private GameObject ComplementoArma;
	public GameObject PrefabMorir;
	private GameObject Dot;
	public bool IsBoss;
	private bool SignoCorazon;
	public int HitDotCount = 0;
	public bool IsFinal;
	private Estadisticas ScriptEstadisticas;
	private EstadisticasFinal ScriptEstadisticasFinal;
	public bool IsWorld4 = false;
	private AudioHighPassFilter ScriptAudioHigh;
	public GameObject ObjetosResucitar;
	public GameObject ObjetosPausa;
	public GameObject ObjetosFin;
	public AudioClip ClipRebobinar;
	/// <summary>
	/// 1 moves the player up 4 units on revive and 2 moves it down 4; either is then reset to 0.
	/// Other values leave the position unchanged.
	/// </summary>
	public int SueloMundo4;
	
	public enum BossComportamientoEnum{
		none,
		Boss1,
		Boss2,
		Boss3,
		Boss4,
		Boss5
	}
	public BossComportamientoEnum BossComportamiento;
	

	/// <summary>
	/// Finds the player by its Player tag. CorazonShield needs at least as many entries as the
	/// saved shield count.
	/// </summary>
	void Awake(){
		
		ScriptAudioHigh = GameObject.Find("CamaraDot").GetComponent<AudioHighPassFilter>();
		ComplementoArma = GameObject.Find("SpriteComplArma");
		Dot = GameObject.FindGameObjectWithTag("Player");
		JetPackAnimObj = GameObject.Find("JetPackAnim").GetComponent<ParticleSystem>();
		HitDotCount = 0;
		PosicionSonido = Dot.transform;
		if(PlayerPrefs.HasKey("ShopHeart")){
			CantidadCorazonesShield = PlayerPrefs.GetInt("ShopHeart");
		}
		if(CantidadCorazonesShield > 0){
			IsHeartShield = true;
			for(int i=0; i<CantidadCorazonesShield; i++){		
				CorazonShield[i].enabled = true;
			}
			
		}
	}
	
	void OnEnable(){

		CamaraEstadisticas.SetActive(false);

	}
	
	/// <summary>
	/// Without the DotInmune key, the shields are filled up to 3. A saved count of 1 becomes 2,
	/// then 3, and the third call changes nothing.
	/// </summary>
	public void Start () {
		if(!PlayerPrefs.HasKey("DotInmune")){
			AddShieldHeart();
			AddShieldHeart();
			AddShieldHeart();
			
		}
		
	}
	
	/// <summary>
	/// true means a hit and false means a life regained. Calls made while HitDot is false are
	/// dropped.
	/// </summary>
	public void QuitarCorazon(bool Signo){
		if(HitDot == true){
			HitDot = false;
			StartCoroutine(AnimarHit(Signo));
		}
		
	}
	
	IEnumerator AnimarHit(bool Signo){
		
		SignoCorazon = Signo;		
		ActivarQuitarCorazon(SignoCorazon);
		// WaitForSeconds uses scaled time, so at timeScale 0.5 this window lasts 2.74 s in real
		// time.
		yield return new WaitForSeconds(1.37f);	
		HitDot = true;
		
	}
	
	
	/// <summary>
	/// Clears the saved ShopWeapon, hides the weapon and pause button, turns off player control and
	/// firing, spawns the death prefab and halves time. At half speed, the 0.7 s Delay lasts 1.4 s
	/// in real time.
	/// </summary>
	public void Dead() {
		AudioSource.PlayClipAtPoint(DieSound,PosicionSonido.position);
		PlayerPrefs.SetString("ShopWeapon", "none");
		GameObject ArmaDot = GameObject.Find("ArmaDotMano");
		ArmaDot.renderer.enabled = false;
		GameObject.Find("Pause").GetComponent<Image>().enabled = false;
		ScriptControlDot = Dot.GetComponent<ControlDotIphone>();
		ScriptControlDot.enabled = false;
		DisparoSelectivoIphone ScriptArma = Dot.GetComponent<DisparoSelectivoIphone>();
		ScriptArma.enabled = false;
		ComplementoArma.renderer.enabled = false;
		Instantiate(PrefabMorir,Dot.transform.position,Camera.main.transform.rotation);
		Time.timeScale = .5f;
		JetPackAnimObj.enableEmission = false;
		Dot.renderer.enabled = false;
		StartCoroutine (Delay ());
		
		// Cancels the Crono countdown if it exists, then freezes the boss object that matches
		// BossComportamiento. A value of none freezes nothing.
		if(IsBoss){
			
			if(GameObject.Find("Crono")){
				Cronometro ScriptCrono = GameObject.Find("Crono").GetComponent<Cronometro>();
				ScriptCrono.CancelarCuentaAtras();
			}


			
			if(BossComportamiento == BossComportamientoEnum.Boss1){
				BossSmooth ScriptBoss1 = GameObject.Find("BOSS").GetComponent<BossSmooth>();
				ScriptBoss1.enabled = false;
				ScriptBoss1.gameObject.rigidbody.velocity = new Vector2(0,0);
			}
			
			if(BossComportamiento == BossComportamientoEnum.Boss2){
				BossWorld2 ScriptBoss2 = GameObject.Find("BOSS2").GetComponent<BossWorld2>();
				ScriptBoss2.Lock = true;
				ScriptBoss2.enabled = false;
			}
			
			if(BossComportamiento == BossComportamientoEnum.Boss3){
				BossWorld3 ScriptBoss3 = GameObject.Find("BOSS3").GetComponent<BossWorld3>();
				ScriptBoss3.Lock = true;
				ScriptBoss3.enabled = false;
			}

			if(BossComportamiento == BossComportamientoEnum.Boss4){
				BossWorld3Final ScriptBoss4 = GameObject.Find("BOSS4").GetComponent<BossWorld3Final>();
				// Boss behaviour 1 locks every gadget, and behaviour 4 cancels the projectiles of
				// every red diamond.
				if(ScriptBoss4.Comportamiento == 1){
					ArtilugioBoss[] ArtilugiosBoss  = System.Linq.Enumerable.ToArray(FindObjectsOfType(typeof(ArtilugioBoss)) as ArtilugioBoss[]);
					for (int cc = 0; cc < ArtilugiosBoss.Length;cc++ ) {
						ArtilugiosBoss[cc].Locked = true;
					}
				}
				if(ScriptBoss4.Comportamiento == 4){	
					DiamanteRojoBoss[] DiamantesBoss  = System.Linq.Enumerable.ToArray(FindObjectsOfType(typeof(DiamanteRojoBoss)) as DiamanteRojoBoss[]);
					for (int cc = 0; cc < DiamantesBoss.Length;cc++ ) {
						DiamantesBoss[cc].CancelarProyectil();
					}

				}				
				ScriptBoss4.AuxSpeed = 0;
				ScriptBoss4.Locked = true;
				ScriptBoss4.Enabled = false;
			}
			
			if(BossComportamiento == BossComportamientoEnum.Boss5){
				BossWorld4 ScriptBoss5 = GameObject.Find("BOSS5").GetComponent<BossWorld4>();
				ScriptBoss5.Lock = true;
				// Stops every ManejadorBlancoBoss4 and clears its velocity only when
				// BlancoInstanciado is set.
				if(ScriptBoss5.BlancoInstanciado){
					ManejadorBlancoBoss4[] ScriptBlanco = System.Linq.Enumerable.ToArray(FindObjectsOfType(typeof(ManejadorBlancoBoss4)) as ManejadorBlancoBoss4[]);
					for (int cc = 0; cc < ScriptBlanco.Length;cc++ ) {
						ScriptBlanco[cc].enabled = false;
						ScriptBlanco[cc].gameObject.rigidbody.velocity = new Vector2(0,0);
					}
				}
				ScriptBoss5.enabled = false;
			}
		}
	}
	
	
	/// <summary>
	/// Plays the rewind sound, undoes the SueloMundo4 offset, restarts the player's countdown and
	/// then runs DelayRevive.
	/// </summary>
	public void Revive()
	{
		AudioSource SonidoRebobina = GetComponent<AudioSource>();
		SonidoRebobina.Play();
		ScriptControlDot = GameObject.FindGameObjectWithTag("Player").GetComponent<ControlDotIphone>();
		if(SueloMundo4 == 1){
			ScriptControlDot.gameObject.transform.position = new Vector3(ScriptControlDot.gameObject.transform.position.x, ScriptControlDot.gameObject.transform.position.y+4,0);
			SueloMundo4 = 0;
		}else if(SueloMundo4 == 2){
			ScriptControlDot.gameObject.transform.position = new Vector3(ScriptControlDot.gameObject.transform.position.x, ScriptControlDot.gameObject.transform.position.y-4,0);
			SueloMundo4 = 0;
		}
		ScriptControlDot.ComenzarCuentaAtras(true);
		StartCoroutine(DelayRevive());
	}

	/// <summary>
	/// Spawns the ReviveAnimation prefab from Resources at the player, triggers every
	/// ExplosionRevivir and stops every MeteoritoDiamante. It then runs at half speed for 1.4 s in
	/// real time.
	/// </summary>
	IEnumerator DelayRevive(){
		GameObject AnimacionObjeto =  Instantiate(Resources.Load("ReviveAnimation",typeof(GameObject))) as GameObject;
		tk2dSpriteAnimator AnimacionRenacer = AnimacionObjeto.GetComponent<tk2dSpriteAnimator>();
		AnimacionRenacer.transform.position = Dot.transform.position;
		
		AnimacionRenacer.Play();
		
		ExplosionRevivir[] ScriptRevivir  = System.Linq.Enumerable.ToArray(FindObjectsOfType(typeof(ExplosionRevivir)) as ExplosionRevivir[]);
		for (int i = 0; i < ScriptRevivir.Length; i++) {
			ScriptRevivir[i].ActivarMuerte();
		}	

		MeteoritoDiamante[] ScriptDiamante  = System.Linq.Enumerable.ToArray(FindObjectsOfType(typeof(MeteoritoDiamante)) as MeteoritoDiamante[]);

		for (int i = 0; i < ScriptDiamante.Length; i++) {
			ScriptDiamante[i].Started = false;
		}
	
		Time.timeScale = .5f;			

		yield return new WaitForSeconds(0.7f);
		Time.timeScale = 1f;
		// These tweens ignore timeScale. They bring the filter back to a 10 Hz cutoff and Q 1 over
		// 0.5 s, undoing the settings made in DestruirDot.
		HOTween.To(ScriptAudioHigh, .5f, new TweenParms().Prop("cutoffFrequency", 10).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		HOTween.To(ScriptAudioHigh, .5f, new TweenParms().Prop("highpassResonaceQ", 1).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		ScriptControlDot.gameObject.renderer.enabled = true;
		Object.DestroyObject(AnimacionRenacer.gameObject);
		// HitDot is set first so that QuitarCorazon(false) is not blocked. That call gives back
		// one heart and opens a new 1.37 s window.
		HitDot = true;
		QuitarCorazon(false);
		
	}

	IEnumerator Delay () {
		yield return new WaitForSeconds(0.7f);
		
		DestruirDot();
	}

	/// <summary>
	/// Worlds other than world 4 look up either Estadisticas or EstadisticasFinal on FinEscena,
	/// depending on IsFinal.
	/// </summary>
	private void DestruirDot() {

		if(IsWorld4 == false){
			if(IsFinal == false){
				ScriptEstadisticas = GameObject.Find("FinEscena").GetComponent<Estadisticas>();
			}else{
				ScriptEstadisticasFinal = GameObject.Find("FinEscena").GetComponent<EstadisticasFinal>();
			}
		}

		ScriptAudioHigh.enabled = true;
		CamaraEstadisticas.SetActive(true);
		ObjetosResucitar.SetActive(true);
		ObjetosPausa.SetActive(false);
		ObjetosFin.SetActive(false);
		CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
		if(IsWorld4 == false){
			if(IsFinal == false){
				ScriptEstadisticas.HacerEstadistica(1);
			}else{
				ScriptEstadisticasFinal.HacerEstadistica(1);
			}
		}
		// Freezes the game. Because the filter tweens are time-scale independent, they still move
		// the cutoff to 3000 and Q to 5 over 1 s.
		Time.timeScale = 0.0f;
		HOTween.To(ScriptAudioHigh, 1f, new TweenParms().Prop("cutoffFrequency", 3000).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		HOTween.To(ScriptAudioHigh, 1f, new TweenParms().Prop("highpassResonaceQ", 5).UpdateType(UpdateType.TimeScaleIndependentUpdate));

		
	}
	
	
	/// <summary>
	/// Sets IsHeartShield even when the cap is reached. Going from a count of 0 to 1 turns on
	/// CorazonShield[0].
	/// </summary>
	public void AddShieldHeart(){
		
		IsHeartShield = true;
		if(CantidadCorazonesShield < 3){
			CantidadCorazonesShield ++;
			Debug.Log(CantidadCorazonesShield);
			CorazonShield[CantidadCorazonesShield -1].enabled = true;
		}

	}
	
	/// <summary>
	/// A hit adds to HitDotCount and Indice. If a shield is left, the shield absorbs the hit and
	/// Indice is lowered again. For example, Indice 1 with 2 shields stays at Indice 1 and drops to
	/// 1 shield, and ShopManager Clicks drops by one.
	/// </summary>
	public void ActivarQuitarCorazon(bool signo){
		
		if(signo == true){
			AudioSource.PlayClipAtPoint(HitSound,PosicionSonido.position);
			HitDotCount++;
			
		}else{
			AudioSource.PlayClipAtPoint(LifeSound,PosicionSonido.position);
			
		}
		
		if(signo == true){
			Indice ++;
		}else{
			Indice --;
		}
		
		
		if(IsHeartShield == true && CantidadCorazonesShield > 0 && signo == true){
			CorazonShield[CantidadCorazonesShield -1].enabled = false;
			CantidadCorazonesShield --;
			PlayerPrefs.SetInt("ShopHeart",CantidadCorazonesShield);
			BotonHeart.Clicks --;
			Indice --;
			if(CantidadCorazonesShield == 0){
				IsHeartShield = false;
			}
		}else{
			
			
			
			// Element 0 of each array marks a heart still held and element 1 a lost one. Values
			// below 0 are clamped, so extra lives do not pile up.
			if(Indice <= 0){
				Corazon1[0].enabled = true;
				Corazon2[0].enabled = true;
				Corazon3[0].enabled = true;
				Corazon1[1].enabled = false;
				Corazon2[1].enabled = false;
				Corazon3[1].enabled = false;
				
				
				Indice = 0;
			}
			if(Indice == 1){
				Corazon1[0].enabled = true;
				Corazon2[0].enabled = true;
				Corazon3[0].enabled = false;
				Corazon1[1].enabled = false;
				Corazon2[1].enabled = false;
				Corazon3[1].enabled = true;
			}
			if(Indice == 2){
				
				Corazon1[0].enabled = true;
				Corazon2[0].enabled = false;
				Corazon3[0].enabled = false;
				Corazon1[1].enabled = false;
				Corazon2[1].enabled = true;
				Corazon3[1].enabled = true;
				
				
			}
			// With the DotInmune key set, a third lost heart shows all three as lost and calls
			// Dead.
			if(Indice == 3 && PlayerPrefs.HasKey("DotInmune")){
				
				Corazon1[0].enabled = false;
				Corazon2[0].enabled = false;
				Corazon3[0].enabled = false;
				Corazon1[1].enabled = true;
				Corazon2[1].enabled = true;
				Corazon3[1].enabled = true;
				var dic = new System.Collections.Generic.Dictionary<string, string>();
				dic.Add("Muerte", Application.loadedLevelName);
				dic.Clear();
				Dead();
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Gives back one heart directly, without going through the HitDot gate.
	/// </summary>
	public void LlenarCorazon(){
		ActivarQuitarCorazon(false);
		
	}
	
	
}
