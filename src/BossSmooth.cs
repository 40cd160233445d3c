/*
 * Drives a boss enemy that, once started, moves right at a constant speed while matching the
 * player's height and attacks according to Comportamiento. Update runs one behavior each frame.
 * Behavior 1 charges a projectile with an iTween scale whose completion callback, RealizarDisparo,
 * fires it and splits it into three shots. Behavior 2 charges a ball whose callback, LanzarBola,
 * launches it. Behavior 3 runs a shield coroutine that spawns an enemy group and then returns to
 * behavior 1. HaciendoBala is false between a launch and the re-arm, and nothing runs until
 * IniciarMovimiento sets DotEnabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmoothMoves;

public class BossSmooth : MonoBehaviour {
	
	//VARIABLES PARA EL COMPORTAMIENTO
	public int Comportamiento = 1;
	/// <summary>
	/// True while the boss may charge; RealizarDisparo and LanzarBola clear it for the launch and
	/// set it back once the next shot is prepared.
	/// </summary>
	private bool HaciendoBala = true;
	private float TiempoLlenadoBala = 2f;
	private float TiempoCambioComportamiento;
	private float TiempoCambioComportamiento2;
	
	//VARIABLES PARA EL MOVIMIENTO
	float proyectilevelocity = 12.0f;
	/// <summary>
	/// Constant x velocity that MoverBoss applies every frame.
	/// </summary>
	public float speed = 8.0f;
	
	//ANIMADOR DEL DOT
	private AnimationManager AnimDot;
	//BARRA DE VIDA DEL BOSS
	public GameObject BossBar;
	public GameObject Crono;

	//PROYECTILES PARA EL BOSS DISPARO TRIPLE A
	private GameObject Proyectile1;
	private GameObject Proyectile2;
	private GameObject Proyectile3;
	private GameObject Proyectile4;
	/// <summary>
	/// Proyectile4 is the ball used by behavior 2; it is kept separate from the triple-shot
	/// objects.
	/// </summary>
	private GameObject ProyectileUltimo;
	
	private GameObject Dot;
	//POSICION DEL DOT
	private Transform PosDot;
	 
	
	public GameObject proyectile;
	public Transform PuntoDisparo;
	
	public bool Disparo;
	// ESFERA VERDE DEL BOSS PARA PROTEGERSE DEL DISPARO
	public tk2dSprite Esfera;
	 
	Vector3 ShootDirection;
	//VARIABLE PARA CONTROLAR EL NIVEL DEL ARMA DEL DOT (EN EL MANEJO DE NIVELES DE ARMAS SE CONTROLA DE AQUI)
	public GameObject ManejadorNivelesArmas;
	private float TiempoDamage;
	
	/// <summary>
	/// Cycles 0, 1, 2 to pick the next enemy group for the shield.
	/// </summary>
	int IndiceEnemigos;
	/// <summary>
	/// The charged shot of behavior 1; it is destroyed after each split and re-created while
	/// behavior 1 lasts.
	/// </summary>
	private GameObject Proyectile;
	//VARIABLE PARA COMENZAR BOSS EN EL START
	 
	public bool DotEnabled;
	private float TiempoArmaClonada;
	private float TiempoColision;
	//VARIABLE PARA COLOR DE PINTADO DE ENEMIGOS
	float ColorR;
	private float TiempoInmunidad;
	
	//COMPONENTE SMOOTHMOVE DEL BOSS
	public BoneAnimation SpriteBoss;
	public AudioClip SonidoDisparoBoss1; 
	public AudioClip SonidoDisparoBoss2; 
	private bool SonidoBala1;
	public GameObject ObjetoHealthBar;
	
	private HealthBarBoss ScriptHealthBoss;
	private Transform MyTransform;
	
	private AudioSource AudioJuego;
	
	//VARIABLES PARA EL ESCUDO DE PROTECCION DEL BOSS
	public GameObject[] GrupoEnemigos; 
	public AudioClip ShieldDurante;//sonido del escudo durante los enemigos en el shield
	/// <summary>
	/// Fade parameter for the shield, raised by 0.4 per second, so a full fade-in takes 2.5 s.
	/// </summary>
	float tparam = 0.0f;
	bool IsShield = false;
	float Alpha;
	/// <summary>
	/// Cleared as soon as the shield starts, so Update does not start ProtegerEscudo again on the
	/// following frames.
	/// </summary>
	private bool Escudo = true;
	
	ScoreAcumuladoScript ScriptScore;
	
	/// <summary>
	/// Caches the player, the health bar and audio, and fills the two iTween tables. Those tables
	/// are field-initialized, so they exist before Awake adds to them; Hashtable.Add throws on a
	/// repeated key.
	/// </summary>
	void Awake(){
		ScriptScore=GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		Esfera.gameObject.active=false;
		AudioJuego=GetComponent<AudioSource>();
		ScriptHealthBoss=ObjetoHealthBar.GetComponent<HealthBarBoss>();
		
		
        Dot=GameObject.FindGameObjectWithTag("Player");
        PosDot=Dot.GetComponent<Transform>();
        MyTransform=transform;
			
		AnimDot=Dot.GetComponent<AnimationManager>();
		AnimDot.AnimClip=4;
		IndiceEnemigos=0;
		//VARIABLES PARA LA ANIMACION
		HsBalaBoss.Add("amount",new Vector3(0.6f,0.6f,0.6f));
		HsBalaBoss.Add("time",1.1f);
		HsBalaBoss.Add("easetype","easeInBack");
		// iTween calls the method named here on this object with PosDot once the 1.1 s scale
		// finishes, so the string must match RealizarDisparo.
		HsBalaBoss.Add("oncomplete","RealizarDisparo");
		HsBalaBoss.Add("oncompletetarget",gameObject);
		HsBalaBoss.Add("oncompleteparams",PosDot);
		HsBalaGrandeBoss.Add("amount",new Vector3(0.3f,0.3f,0.3f));
		HsBalaGrandeBoss.Add("time",1.4f);
		HsBalaGrandeBoss.Add("easetype","easeInBack");
		HsBalaGrandeBoss.Add("oncomplete","LanzarBola");
		HsBalaGrandeBoss.Add("oncompletetarget",gameObject);
		HsBalaGrandeBoss.Add("oncompleteparams",PosDot);
		
		
		
	}
	void Start () {
		SpriteBoss=gameObject.GetComponent<BoneAnimation>();
		StartCoroutine(WaitToStart());
		
	}
	/// <summary>
	/// Delays the start by 0.7 s on iPad platforms and by 1 s on the others.
	/// </summary>
	IEnumerator WaitToStart()
	{
		if(Platforms.platform==Platform.iPad || Platforms.platform==Platform.iPadRetina)
		{
			yield return new WaitForSeconds(0.7f);
		}
		else
		{
			yield return new WaitForSeconds(1f);
		}

		IniciarMovimiento();
	}
	/// <summary>
	/// Turns on the player's control and shooting scripts, creates the first charge projectile and
	/// sets DotEnabled, which gates all of Update.
	/// </summary>
	public void IniciarMovimiento(){
		Dot.GetComponent<ControlDotIphone>().enabled=true;
		Dot.GetComponent<DisparoSelectivoIphone>().enabled=true;
		TiempoLlenadoBala=TiempoLlenadoBala+Time.timeSinceLevelLoad;
		
		//VARIABLES PARA EL DISPARO DEL BOSS
		Proyectile = Instantiate(proyectile, PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
		Proyectile.name="Proyectile";
		
		DotEnabled=true;
	}
	void Update () {
	 if(DotEnabled)
		{
		#region IsShield
			if(IsShield)
			{
				// Volume and sphere alpha rise together; for example, after 1 s tparam is 0.4, so
				// both are 0.4.
				tparam+=Time.deltaTime*0.4f;
				AudioJuego.volume=Mathf.Lerp(0,1,tparam);
				Alpha=Mathf.Lerp(0, 1, tparam);
				Esfera.color=new Color(1,1,1,Alpha);
				if(tparam>=1)
				{
					IsShield=false;
					tparam=0;	
				}
			}
		#endregion
		
			if(Comportamiento==1)//COMPORTAMIENTO 1: DISPARO TRIPLE
			{
				DispararTriple();
			}
			
			if(Comportamiento==2)//COMPORTAMIENTO 2: DISPARO BOLA (CON MOVIMIENTO)
			{
				DispararBola();
			} 
			
			if(Comportamiento==3 && Escudo==true)//COMPORTAMIENTO 3: ESCUDO
			{
				StartCoroutine(ProtegerEscudo());
			}
			
			
			MoverBoss(PosDot); //LLAMAR FUNCION DE MOVIMIENTO POR CADA COMPORTAMIENTO
		}
	}
	
	void MoverBoss(Transform PosicionDot){
		Vector3 posicionJugador=PosicionDot.position;
		Vector3 distanciaJugador = MyTransform.position - posicionJugador;
   
		// The y velocity equals the vertical gap, so the boss closes on the player's height in
		// proportion: 3 units above the player gives -3 units per second.
		this.GetComponent<Rigidbody>().velocity = new Vector3(speed, -distanciaJugador.y,0);
	}
	
	void DispararTriple(){
		
		if(HaciendoBala==true)
		{
			//SONIDO PARA CUANDO SE VA A LANZAR LA BALA
			SonidoBala1=false;
			if(Proyectile)
			{
				Proyectile.transform.position = PuntoDisparo.position;//PosicionarBala
				iTween.ScaleAdd(Proyectile, HsBalaBoss);
				
			}
		}
		else
		{
			// SonidoBala1 is reset during charging, so the firing sound plays once per shot.
			if(SonidoBala1==false)
			{
				AudioSource.PlayClipAtPoint(SonidoDisparoBoss1,MyTransform.position);
				SonidoBala1=true;
			}
		}
	}
	
	/// <summary>
	/// Fires the charged shot with a y speed equal to the vertical gap to the player. After 0.3 s
	/// it spawns three copies at the shot's position, moving level, up 5 and down 5, and destroys
	/// the original. The copies are removed 1.1 s later.
	/// </summary>
	IEnumerator RealizarDisparo(Transform PosicionDot){
		HaciendoBala=false;
	
		//DISPARO TRIPLE A
		Vector3 shootdirection=PosicionDot.transform.position-PuntoDisparo.position;
		if(Proyectile)
		{
			Proyectile.GetComponent<Rigidbody>().velocity= new Vector3(-proyectilevelocity,shootdirection.y, 0);
			Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(), Proyectile.GetComponent<Collider>());
		}

		yield return new WaitForSeconds(0.3f);
		
		//VARIABLES PARA EL COMPORTAMIENTO DEL DISPARO TRIPLE A
		if(Proyectile)
		{
			Proyectile2 = Instantiate(proyectile, Proyectile.transform.position, Camera.main.transform.rotation) as GameObject;
			Proyectile2.name="Proyectile2";
			Proyectile3 = Instantiate(proyectile, Proyectile.transform.position, Camera.main.transform.rotation)as GameObject;
			Proyectile3.name="Proyectile3";
			Proyectile1 = Instantiate(proyectile, Proyectile.transform.position, Camera.main.transform.rotation)as GameObject;
			Proyectile1.name="Proyectile1";
		}
		
		if(Proyectile1)
		{
			Proyectile1.GetComponent<Rigidbody>().velocity= new Vector3(-proyectilevelocity, 0, 0);
			Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(), Proyectile1.GetComponent<Collider>());
		}
		if(Proyectile2)
		{
			Proyectile2.GetComponent<Rigidbody>().velocity= new Vector3(-proyectilevelocity, 5, 0);
			Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(), Proyectile2.GetComponent<Collider>());
		}
		if(Proyectile3)
		{
			Proyectile3.GetComponent<Rigidbody>().velocity= new Vector3(-proyectilevelocity,-5,0);
			Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(), Proyectile3.GetComponent<Collider>());
		}
		
			
		
		DestroyObject(Proyectile);
		// Charging is re-enabled here, but Proyectile has just been destroyed, so the
		// if(Proyectile) check in DispararTriple skips charging until a new shot is created below.
		HaciendoBala=true;
		
		yield return new WaitForSeconds(1.1f);
		
		DestroyObject(Proyectile2);
		DestroyObject(Proyectile3);
		DestroyObject(Proyectile1);
		
		
		// A new charge shot is only made if the behavior has not changed during the volley.
		if(Comportamiento==1)
		{
			Proyectile = Instantiate(proyectile, PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			Proyectile.name="Proyectile";
			Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(), Proyectile.GetComponent<Collider>());
			Proyectile.transform.position = PuntoDisparo.position;
		}
		
		
	}
	
	/// <summary>
	/// Runs one shield cycle: it fades in the sphere and a looping sound, awards score, spawns an
	/// enemy group, and after 7 s restores behavior 1 with a fresh charge shot.
	/// </summary>
	IEnumerator ProtegerEscudo(){
		Escudo=false;
		DestroyObject(Proyectile);
		Esfera.color=new Color(1,1,1,0);
		Esfera.gameObject.active=true;
		StartCoroutine(MoverTexto());
		AudioJuego.clip=ShieldDurante;
		AudioJuego.loop=true;
		IsShield=true;
		tparam=0f;
		if(!AudioJuego.isPlaying)
		AudioJuego.Play();
		
		// Wraps the index, so GrupoEnemigos needs at least three entries.
		if(IndiceEnemigos>2)
		IndiceEnemigos=0;
		
		// The group appears 16 units left of the boss at y = 0.
		Instantiate(GrupoEnemigos[IndiceEnemigos],new Vector2(MyTransform.position.x-16,0),Camera.mainCamera.transform.rotation);
		
		IndiceEnemigos++;
		
		yield return new WaitForSeconds(7f);
		
		AudioJuego.Stop();
		
		Comportamiento=1;
		
		Proyectile=Instantiate(proyectile, PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
		Proyectile.name="Proyectile";
			 
		Escudo=true;
		Esfera.gameObject.active=false;
	}
	/// <summary>
	/// Lazily creates the ball if it is missing, keeps it at the firing point and starts the 1.4 s
	/// charge tween whose callback is LanzarBola.
	/// </summary>
	void DispararBola(){
		if(HaciendoBala==true)
		{
			if(Proyectile4==null)
			{
				Proyectile4=Instantiate(proyectile,PuntoDisparo.position,Camera.main.transform.rotation)as GameObject;
				Proyectile4.name="Proyectile4";
				Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(),Proyectile4.GetComponent<Collider>());
				Proyectile4.transform.position=proyectile.transform.position;
				
			}
			
			Proyectile4.transform.position=PuntoDisparo.position;
			iTween.ScaleAdd(Proyectile4,HsBalaGrandeBoss);
		}
	}
	IEnumerator LanzarBola(Transform PosicionDot){ //LLAMAR CUANDO SE CULMINE LA ANIMACION DE CARGADA EN EL ANIMADOR
		HaciendoBala=false;
		Vector3 shootdirection=PosicionDot.transform.position-PuntoDisparo.position;
		if(Proyectile4)
		{
			// The ball moves 5 units per second faster in x than the triple shot, at 17 against
			// 12.
			Proyectile4.GetComponent<Rigidbody>().velocity=new Vector3(-proyectilevelocity-5,shootdirection.y,0);
			Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(),Proyectile4.GetComponent<Collider>());
		}
		yield return new WaitForSeconds(1.4f);
		DestroyObject(Proyectile4);
		// The ball is only re-armed while the boss stays in behavior 2. If the behavior changed
		// during the 1.4 s flight, it is left to the new behavior, which charges again.
		if(Comportamiento==2)
		{
			Proyectile4=Instantiate(proyectile,PuntoDisparo.position,Camera.main.transform.rotation)as GameObject;
			Proyectile4.name="Proyectile4";
			Physics.IgnoreCollision(MyTransform.root.GetComponent<Collider>(),Proyectile4.GetComponent<Collider>());
			Proyectile4.transform.position=proyectile.transform.position;
		}
		HaciendoBala=true;
	}
	
	
	
	
	//METODO PARA CAMBIAR EL ESCUDO DURANTE LA EJECUCION
	public void CambiarEscudo(){
		DestroyObject(Proyectile);
		Comportamiento=3;
	}
	
	
	//PARA CAMBIAR EL COMPORTAMIENTO DEL BOSS DURANTE EL JUEGO
	public void CambiarComportamiento(int NuevoComportamiento){
		Comportamiento=NuevoComportamiento;
		DestroyObject(Proyectile);
		if(Proyectile1)
		{
			DestroyObject(Proyectile1,1.5f);
		}
		if(Proyectile2)
		{
			DestroyObject(Proyectile2,1.5f);
		}
		if(Proyectile3)
		{
			DestroyObject(Proyectile3,1.5f);
		}
		
		Proyectile4=Instantiate(proyectile,PuntoDisparo.position,Camera.main.transform.rotation)as GameObject;
		Proyectile4.name="Proyectile4";
		HaciendoBala=true;
	}
	
	
	
	void OnTriggerEnter(Collider other){
		// Only objects tagged ArmaDot damage the boss.
		if(other.gameObject.tag =="ArmaDot"){
			
			ScriptHealthBoss.ChangeHealthBoss();
			//COLORFLASH DEL BOSS
			SpriteBoss.FlashBoneColor("body", Color.white, 12, Color.red , 1, 0.2f);
			SpriteBoss.FlashBoneColor("patader01", Color.white, 1, Color.red , 1, 0.2f);
			SpriteBoss.FlashBoneColor("patader02", Color.white, 1, Color.red , 1, 0.2f);
			SpriteBoss.FlashBoneColor("pataizq01", Color.white, 1, Color.red , 1, 0.2f);
			SpriteBoss.FlashBoneColor("pataizq02", Color.white, 1, Color.red , 1, 0.2f);
			
			//ACTIVAR ANIMACION DEL BOSS CUANDO SE LE DISPARE
						
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.035f, "y", 0.035f, "time",0.15f, "easetype", "linear"));
			StartCoroutine(ColorEnemy());
		 
			EnemyHealth ScriptHealth=GetComponent<EnemyHealth>();
			
			// Passes 10 to the health component for this hit.
			ScriptHealth.ControlarSaludBoss(10);
			
		}
		
	}
	
	/// <summary>
	/// Awards 1500 score shown at the firing point when the shield starts.
	/// </summary>
	IEnumerator MoverTexto(){
		ScriptScore.AcumularScore(1500,PuntoDisparo.position);
		
		yield return new WaitForSeconds(1);
		
	}
	IEnumerator ColorEnemy(){
		yield return new WaitForSeconds(0.15f);
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.03f, "y", 0.03f, "time",0.15f, "easetype", "linear"));
	}
	//VARIABLES DE ITWEEN
	Hashtable HsBalaBoss=new Hashtable();
	Hashtable HsBalaGrandeBoss=new Hashtable();
	
	
	/// <summary>
	/// Re-enables Update when the boss is on screen and shows the boss bar and timer.
	/// </summary>
	void OnBecameVisible() {
      	enabled = true;
		BossBar.SetActiveRecursively(true);
		Crono.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Disabling the component stops Update, and so all movement and attacks, while the boss is off
	/// screen.
	/// </summary>
	void OnBecameInvisible() {
      enabled = false;
   }
	
}
