/*
 * Drives the player as a forward runner: a CharacterController moves along local x at Velocidad,
 * pulled down by Gravedad, and a held touch on the left half of the screen lifts it. Start shows
 * an interstitial and runs a countdown that holds speed at zero and shows 3-2-1-Go sprites, then
 * enables shooting, the ground trigger and pause; on a respawn it also resumes bosses found by
 * name. Update first fades the black overlay out, and it moves the character only after Started.
 * Landing arrives through CambiarGround, and tagged controller hits cost hearts or make colliders
 * triggers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


[RequireComponent(typeof(CharacterController))]
public class ControlDotIphone : MonoBehaviour {

	private Animation Anim;
	public Animation AnimArma;

	private float TiempoColision;
	public GameObject ArmaDot;
	
	//Velocidad de movimiento
	public float Velocidad = 15.0f;

	//Constante de Gravedad aplicada
	public float Gravedad = 24.0f;

	/// <summary>
	/// Set only by CambiarGround; while it is false, Update subtracts gravity each frame.
	/// </summary>
	public bool grounded;

	//Activar o Desactivar el control tactil

	public bool ActivarTactil=true;

	//Vector3 que define la direccion del Movimiento
	public Vector3 MoverDireccion = Vector3.zero;

	//Velocidad de Salto
	public float VelocidadSalto = 10.0f;

	//Velocidad de Salto Maxima
	float VelocidadSaltoMaximo =30.0f;

	//Controlar el numero de Suelos que tocamos
	private int Suelos=0;

	//Clase CharacterController que maneja el personaje que actualmente controlamos
	private CharacterController controller;
	private GameObject animDisparo;
	private int TotalToques=0;
	private UnityEngine.UI.Image TextoCuentaAtras;
	private DibujadorCorazones ScriptCorazones;
	/// <summary>
	/// Started stays false until the first countdown reaches Go, so Update moves nothing before
	/// then; nothing in this class clears it afterwards.
	/// </summary>
	private DisparoSelectivoIphone ControlDisparo;	private bool Started=false;
	//Variable para indicar que la cuenta atras esta corriendo
	public bool IsCountDown;
	
	private Transform MyTransform;
	/// <summary>
	/// Holds the inspector speed so the countdown can zero Velocidad and restore it at Go.
	/// </summary>
	private float VelocidadAuxiliar;
	GameObject Enemigo;
	private float GravedadAuxiliar;
	private float GravedadFinal;
	private bool TormentaArriba;
	private bool TormentaArena;
	private float tparam;
	private Image FundidoNegro;
	private bool Fundido=true;
	private AnimationManager ScriptAnimacion;
	public GameObject TriggerSuelo;
	public ParticleSystem ParticulaSuelo;
	public ParticleSystem AnimJetPack1;
	public bool IsTormenta;
	public bool FaseFinal;
	public bool IsBurbuja;

	/// <summary>
	/// Half the screen width in pixels, from integer division, so 1125 gives 562; touches left of
	/// it drive the jetpack.
	/// </summary>
	protected float PantallaDividida;
	protected string TrajeDot;

	protected GameObject Parent;
	public GameObject Prefab;
	protected bool Volando;
	protected int Level;

	/// <summary>
	/// Index 0 plays for 3, 2 and 1, and index 1 plays for Go, so at least two clips are needed.
	/// </summary>
	public AudioClip[] SonidoCuentaAtras;

	public Sprite sprite3;
	public Sprite sprite2;
	public Sprite sprite1;
	public Sprite spriteGo;

	private float alpha;

	
	/// <summary>
	/// Objects named FundidoNegro, DibujadorCorazones and CountDownText must exist, since
	/// GameObject.Find returns null and the chained GetComponent would throw.
	/// </summary>
	void Awake(){

		FundidoNegro = GameObject.Find("FundidoNegro").GetComponent<Image>();
		TrajeDot = PlayerPrefs.GetString("TrajeDot");

		PantallaDividida = Screen.width/2;

		VelocidadAuxiliar = Velocidad;

		Anim = gameObject.animation;

		ScriptAnimacion = GetComponent<AnimationManager>();
		MyTransform = transform;
		ControlDisparo = GetComponent<DisparoSelectivoIphone>();
		ControlDisparo.ActivarTactil=false;
		ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
		TextoCuentaAtras =GameObject.Find("CountDownText").GetComponent<Image>();
		TextoCuentaAtras.enabled = false;
		controller = GetComponent <CharacterController >();

	}

	void OnLevelWasLoaded(int LevelCargado){

		Level =LevelCargado;
	}

	
	void Start ()
	{
		GAdsLibManager.ShowInterstitial ();
		ComenzarCuentaAtras (false);
	}

	
	
	/// <summary>
	/// Renacer marks a respawn. Velocidad is zeroed, but on a respawn Started is already true, so
	/// Update still applies gravity and jump input during the countdown, with no forward motion.
	/// </summary>
	public void ComenzarCuentaAtras(bool Renacer){
		Velocidad=0;
		//QUIETO EN ANIMACION
		if (!FaseFinal) {
			if(!Renacer)
			{
				ScriptAnimacion.Quieto ();		
			}
			else
			{
				ScriptAnimacion.Volar ();	
			}
			ArmaDot.renderer.enabled = false;
		} else {
			// In the final phase the falling pose is used, and the weapon shows only for the
			// Normal suit.
			ScriptAnimacion.Caer ();
			if(TrajeDot=="Normal")
			ArmaDot.renderer.enabled = true;
		}
		AnimJetPack1.Stop ();
		StartCoroutine(WaitToStart(Renacer));
	}

	
	/// <summary>
	/// After a 1.5 s wait, 3, 2 and 1 follow one second apart, Go appears at 4.5 s and the sprite
	/// hides at 5.5 s; IsCountDown covers the whole span.
	/// </summary>
	IEnumerator WaitToStart (bool Renacer)
	{
		
		IsCountDown = true;
		yield return new WaitForSeconds (1.50f);
		if (Renacer && TrajeDot=="Normal") {
			ArmaDot.renderer.enabled = true;		
		}

		TextoCuentaAtras.enabled = true;
		TextoCuentaAtras.sprite = sprite3;
		AudioSource.PlayClipAtPoint (SonidoCuentaAtras [0], MyTransform.position);
		yield return new WaitForSeconds (1.0f);
		TextoCuentaAtras.sprite = sprite2;
		AudioSource.PlayClipAtPoint (SonidoCuentaAtras [0], MyTransform.position);
		yield return new WaitForSeconds (1.0f);
		TextoCuentaAtras.sprite = sprite1;
		AudioSource.PlayClipAtPoint (SonidoCuentaAtras [0], MyTransform.position);
		yield return new WaitForSeconds (1.0f);
		TextoCuentaAtras.sprite= spriteGo;
		
		// Any PowerUpBoton is switched off and made non-interactable once play starts.
		if (FindObjectOfType (typeof(PowerUpBoton))) {
						PowerUpBoton PowerUp = FindObjectOfType (typeof(PowerUpBoton)) as PowerUpBoton;
						PowerUp.Apagar = true;
						PowerUp.gameObject.GetComponent<Button>().interactable=false;
				}

		//ACTIVAR LOS SISTEMAS DE LA CUENTA ATRAS
		enabled = true;
		ControlDisparo.enabled=true;
		AudioSource.PlayClipAtPoint (SonidoCuentaAtras [1], MyTransform.position);
		TriggerSuelo.SetActiveRecursively (true);
		GameObject.Find("Pause").GetComponent<Image>().enabled=true;
		Started=true;
		if (TrajeDot == "Normal") {
			ArmaDot.renderer.enabled = true;
		}
		Velocidad = VelocidadAuxiliar;
		//Renacer

		if (Renacer) 
		{

			// On a respawn, each boss object found by name has its script re-enabled and unlocked,
			// and BOSS also gets an x velocity of 15.
			if(GameObject.Find("BOSS"))
			{
				BossSmooth ScriptBoss = GameObject.Find("BOSS").GetComponent<BossSmooth>();
				ScriptBoss.enabled=true;
				ScriptBoss.IniciarMovimiento();
				ScriptBoss.gameObject.rigidbody.velocity = new Vector2(15,ScriptBoss.gameObject.rigidbody.velocity.y);
			}
			
			if(GameObject.Find("BOSS2"))
			{
				BossWorld2 ScriptBoss = GameObject.Find("BOSS2").GetComponent<BossWorld2>();
				ScriptBoss.Lock=false;
				ScriptBoss.enabled=true;
			}
			
			if(GameObject.Find("BOSS3"))
			{
				BossWorld3 ScriptBoss =GameObject.Find("BOSS3").GetComponent<BossWorld3>();
				ScriptBoss.Lock=false;
				ScriptBoss.Die=false;
				ScriptBoss.enabled=true;
			}

			if(GameObject.Find("BOSS4"))
			{
				BossWorld3Final ScriptBoss =GameObject.Find("BOSS4").GetComponent<BossWorld3Final>();
				if(ScriptBoss.Enabled=true)
				{
					// Comportamiento 1 unlocks the ArtilugioBoss objects and 4 reactivates the
					// DiamanteRojoBoss objects, one per frame, both with AuxSpeed -15; 5 sets
					// AuxSpeed -13.
					if(ScriptBoss.Comportamiento==1)
					{
						ArtilugioBoss[] ScriptArtilugio = FindObjectsOfType(typeof(ArtilugioBoss)) as ArtilugioBoss[];
						StartCoroutine(ReactivarDiamante(ScriptArtilugio));
						ScriptBoss.AuxSpeed=-15.0f;
					}
					if(ScriptBoss.Comportamiento==4)
					{
	                     DiamanteRojoBoss[] ScriptDiamante = FindObjectsOfType(typeof(DiamanteRojoBoss)) as DiamanteRojoBoss[];
		                 StartCoroutine(ReactivarDiamanteRojo(ScriptDiamante));
						ScriptBoss.AuxSpeed=-15.0f;
					}
					if(ScriptBoss.Comportamiento==5)
					{
						ScriptBoss.AuxSpeed=-13.0f;
					}
					ScriptBoss.enabled=true;
					ScriptBoss.Locked=false;
				}

			}

			if(GameObject.Find("BOSS5"))
			{
				BossWorld4 ScriptBoss =GameObject.Find("BOSS5").GetComponent<BossWorld4>();
				ScriptBoss.Lock=false;
				ScriptBoss.enabled=true;
				if(ScriptBoss.BlancoInstanciado)
				{
					// Targets that already exist are re-enabled and pushed at x velocity 15.
					ManejadorBlancoBoss4[] ScriptBlancos = FindObjectsOfType(typeof(ManejadorBlancoBoss4)) as ManejadorBlancoBoss4[];
					for(int i=0; i<ScriptBlancos.Length;i++)
					{
						ScriptBlancos[i].enabled=true;
						ScriptBlancos[i].gameObject.rigidbody.velocity = new Vector2(15,0);
					}
				
				}
			}

			MeteoritoDiamante[] ScriptMeteoritoDiamante = FindObjectsOfType(typeof(MeteoritoDiamante)) as MeteoritoDiamante[];
			for (int i=0 ; i<ScriptMeteoritoDiamante.Length; i++)
			{
				if(ScriptMeteoritoDiamante[i].IsVisible)
				ScriptMeteoritoDiamante[i].Started=true;
			}

		}
		ControlDisparo.ActivarTactil=true;
		AudioSource AudioCamara = Camera.mainCamera.GetComponent<AudioSource>();
		if (!AudioCamara.isPlaying) {
				AudioCamara.Play();
			}

		yield return new WaitForSeconds(1.0f);
		TextoCuentaAtras.enabled = false;
		IsCountDown = false;
	}

	/// <summary>
	/// Yields before each element, so the first unlock happens one frame later; destroyed entries
	/// test false and are skipped.
	/// </summary>
	IEnumerator ReactivarDiamante( ArtilugioBoss[] ScriptArtBoss)
	{
		for(int i=0; i< ScriptArtBoss.Length;i++)
		{
			yield return null;
			if(ScriptArtBoss[i])
					ScriptArtBoss[i].Locked =false;
		}


	}


	IEnumerator ReactivarDiamanteRojo( DiamanteRojoBoss[] ScriptRojoBoss)
	{
		for(int i=0; i< ScriptRojoBoss.Length;i++)
		{
			yield return null;
			if(ScriptRojoBoss[i])
				ScriptRojoBoss[i].ReactivarProyectil();
			
		}
		
		
	}
	
	void Update (){
		// The fade-in runs at 1.2 per second, about 0.83 s. It then hides the overlay and, if the
		// Tutorial preference is nonzero and the scene is not NivelReward, activates Prefab.
		if (Fundido) {
			
			tparam+=Time.deltaTime*1.2f;
			alpha = Mathf.Lerp (1.0f, 0.0f, tparam);
			FundidoNegro.color = new Color (FundidoNegro.color.r, FundidoNegro.color.g, FundidoNegro.color.b, alpha);
			if(tparam >= 1){
				Fundido=false;
				FundidoNegro.gameObject.SetActive(false);
				int Tutorial = PlayerPrefs.GetInt("Tutorial");
				if(Tutorial!=0)
				{
					Parent = GameObject.Find("RootPower");
					if(Application.loadedLevelName!="NivelReward"){
					Prefab.SetActive(true);
					}
				}
			}
			
		}

		if(Started){
			// VelocidadSaltoMaximo (30) caps VelocidadSalto before ControlarSalto runs, so one
			// frame can pass it: 29.9 + 40 × 0.016 ≈ 30.5, which is cut back to 30 on the next
			// frame.
			if (VelocidadSalto >= VelocidadSaltoMaximo)
					VelocidadSalto = VelocidadSaltoMaximo;

			ControlarSalto ();
		
			//Caida de la Gravedad
			if (!grounded)
			{	
				ParticulaSuelo.Stop();
				// While airborne, vertical speed drops by Gravedad × deltaTime, which is 24 / 60 =
				// 0.4 per frame at 60 fps.
				MoverDireccion.y -= Gravedad * Time.deltaTime;
		
		}
			else
			{
				if(!ParticulaSuelo.isPlaying && !IsBurbuja)
				{
					ParticulaSuelo.Play();
				}

			}

			// x is overwritten every frame, so forward speed equals Velocidad whatever the
			// vertical motion.
			MoverDireccion.x = Velocidad;


			// Converts the vector to world space by the player's rotation, then moves it by one
			// frame's share.
			MoverDireccion = MyTransform.TransformDirection(MoverDireccion);
			controller.Move(MoverDireccion * Time.deltaTime);
			
	}
	}

	public void ActivarBurbuja(bool ValorBurbuja){
		IsBurbuja = ValorBurbuja;
	}
	

	/// <summary>
	/// Each call increments Suelos. On landing it picks the walk pose (the sand variant during a
	/// storm), lets the bubble pose override it, and replaces MoverDireccion with Velocidad along
	/// the player's x axis, dropping fallen speed.
	/// </summary>
	public void CambiarGround(bool IsGround)
	{
		Suelos++;
		grounded = IsGround;
		
		if (grounded)
		{
			//Animacion Caminar
			
			if (!IsTormenta) {
				ScriptAnimacion.Caminar();			
			} else {
				ScriptAnimacion.CaminarArena();	
			}

			if(IsBurbuja)
			{
				ScriptAnimacion.QuietoBurbuja();
				ParticulaSuelo.Stop();
			}


			MoverDireccion = new Vector3(1.0f, 0 , 0);
			MoverDireccion = MyTransform.TransformDirection(MoverDireccion);			
			MoverDireccion*= Velocidad;
		}
		else
		{
			//Animacion Volar
			ScriptAnimacion.Volar();			
		}
	}


	/// <summary>
	/// Only touches left of PantallaDividida count, each handled in turn. Began seeds
	/// VelocidadSalto from the upward speed, or 1 while falling. Holding adds 40 per second, so
	/// from 1 it reaches 21 after 0.5 s. Release keeps 20%, so 21 becomes 4.2.
	/// </summary>
	private void ControlarSalto()
	{
		//Control para Dispositivo Movil
		if (ActivarTactil)
		{

			foreach(Touch Toque in Input.touches)
				{
					if (Toque.position.x < PantallaDividida)
					{
						if(Toque.phase == TouchPhase.Began)
						{
							if(MoverDireccion.y>=0.0f)
							{
								VelocidadSalto = MoverDireccion.y;
							}
							else{
								VelocidadSalto = 1.0f;
							}
						}
						else if(Toque.phase == TouchPhase.Stationary || Toque.phase == TouchPhase.Moved)
						{
							if(!AnimJetPack1.enableEmission && TrajeDot=="Normal")
							{
								AnimJetPack1.enableEmission=true;
								AnimJetPack1.Play();
							}
							if(!Volando)
							{
								Debug.Log("Volando");
								ScriptAnimacion.Volar ();		
								Volando=true;
							}
							VelocidadSalto= VelocidadSalto +40* Time.deltaTime;
							MoverDireccion.y= VelocidadSalto;
							MoverDireccion.x = Velocidad;
						}
						else if(Toque.phase == TouchPhase.Ended || Toque.phase == TouchPhase.Canceled)
						{
							AnimJetPack1.enableEmission=false;
							float RestarVelocidadSalto = VelocidadSalto*0.80f;
							Volando =false;
							VelocidadSalto-=RestarVelocidadSalto;
							MoverDireccion.y=VelocidadSalto;
							ScriptAnimacion.Caer ();		

						}
						
					}
					
				}
		}
}

	/// <summary>
	/// Suelo zeroes VelocidadSalto, and Stardust and ArmaDot colliders become triggers that the
	/// controller passes through. Pincho also becomes a trigger, then plays both hit animations and
	/// removes a heart; ArmaEnemigo does the same and is destroyed.
	/// </summary>
	void OnControllerColliderHit( ControllerColliderHit Hit)
	{
		if(Hit.gameObject.tag == "Suelo")
		{
			VelocidadSalto=0;	
		}
		
		if(Hit.gameObject.tag == "Stardust")
		{
			Hit.collider.isTrigger=true;	
		}
		
		
		if(Hit.gameObject.tag == "Pincho")
		{
			
			Hit.collider.isTrigger= true;
			Anim.Play ();	
			AnimArma.Play ();
			ScriptCorazones.QuitarCorazon(true);
			
		}
		
		if(Hit.gameObject.tag == "ArmaEnemigo")
		{

			Anim.Play ();	
			AnimArma.Play();
			ScriptCorazones.QuitarCorazon(true);
			Object.DestroyObject(Hit.gameObject);
		}

		if(Hit.gameObject.tag == "ArmaDot")
		{
			
			Hit.collider.isTrigger= true;	

		}
	}
	
}
