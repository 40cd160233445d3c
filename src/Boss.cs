/*
 * Runs a boss fight. Awake caches the player, sets the player's AnimationManager clip to 4, hides
 * the jetpack and the sphere, and builds the iTween tables. Start waits 1.3 s, then enables the
 * player's control scripts, spawns the first projectile and sets DotEnabled. From then on
 * FixedUpdate runs the behaviour chosen by Comportamiento, which CambiarComportamiento changes
 * from outside. Behaviours 1 and 3 charge a projectile by scaling it with iTween, whose oncomplete
 * calls RealizarDisparo or LanzarBola; HaciendoBala then stays false until the reload time
 * respawns the projectile. Hits tagged ArmaDot drain EnemyHealth and briefly tint the boss.
 */
using UnityEngine;
using System.Collections;

public class Boss : MonoBehaviour {
	
	/// <summary>
	/// 1 is the triple shot, 2 the sideways dash, 3 the big ball; any other value makes FixedUpdate
	/// run no behaviour.
	/// </summary>
	public int Comportamiento = 1;
	public tk2dTextMesh TextoBoss;
	/// <summary>
	/// End of the fast rightward dash in behaviour 2, set 0.1 s after CambiarComportamiento.
	/// </summary>
	private float TiempoCambioComportamiento;
	/// <summary>
	/// Deadline for switching from behaviour 2 to 3, pushed to now + 4 s on every dash step.
	/// </summary>
	private float TiempoCambioComportamiento2;
	private AnimationManager AnimDot;
	
	
	public GameObject ObjetoAgitar;
	
	private GameObject Proyectile1;
	private GameObject Proyectile2;
	private GameObject Proyectile3;
	private GameObject Dot;
	private Transform PosDot;
	
	
	public GameObject proyectile;
	public GameObject PuntoDisparo;
	public bool Disparo;
	private Vector3 ShootDirection;
	public GameObject ManejadorNivelesArmas;
	private float TiempoRecarga;
	private float TiempoDamage;
	private GameObject Proyectile;
	
	public bool DotEnabled;
	
	private bool EnemigoInmune;
	
	/// <summary>
	/// True while a projectile is charging at the muzzle, false once it has been fired.
	/// </summary>
	private bool HaciendoBala = true;
	
	/// <summary>
	/// Time at which the charged projectile splits into three.
	/// </summary>
	private float TiempoArmaClonada;
	private float TiempoLlenadoBala = 2;
	private GameObject Esfera;
	private float TiempoColision;
	private float ColorR;
	
	
	/// <summary>
	/// Applied as negative x, so projectiles fly left.
	/// </summary>
	private float proyectilevelocity = 20;
	
	public float	speed=15;
	private float cannonAngle;
	private float TiempoInmunidad;
	
	private tk2dSprite SpriteBoss;
	
	public tk2dSprite AnimJetPack;
	
	
	//Hash tables
	private Hashtable HsShake = new Hashtable();
	private Hashtable HsFondoOut = new Hashtable();
	private Hashtable HsBalaBoss = new Hashtable();
	private Hashtable HsBalaGrandeBoss = new Hashtable();	
	
	public GameObject ObjetoHealthBar;
	private HealthBarBoss ScriptHealthBoss;
		
	
	void Awake()
	{
		
		ScriptHealthBoss = ObjetoHealthBar.GetComponent<HealthBarBoss>();
		
		Dot = GameObject.FindGameObjectWithTag("Player");
		
		PosDot= Dot.GetComponent<Transform>();
		
		AnimDot = Dot.GetComponent<AnimationManager>();
		
		
		AnimDot.AnimClip = 4;
		
		
		AnimJetPack.renderer.enabled = false;
		
		Esfera =GameObject.Find("Esfera");
		Esfera.active =false;
		
		// Shakes 5 units on y for 4 s, then calls AparicionBoss on this object.
		HsShake.Add("amount", new Vector3(0, 5, 0));
        HsShake.Add("time", 4);
        HsShake.Add("oncomplete", "AparicionBoss");
        HsShake.Add("oncompletetarget", this.gameObject);
		
		// Adds 4 to each scale axis over 2 s, then passes the player transform to RealizarDisparo.
		HsBalaBoss.Add("amount", new Vector3(4, 4, 4));
		HsBalaBoss.Add("time", 2);
		HsBalaBoss.Add("easetype", "easeInBack");
        HsBalaBoss.Add("oncomplete", "RealizarDisparo");
        HsBalaBoss.Add("oncompletetarget", this.gameObject);
		HsBalaBoss.Add("oncompleteparams", PosDot);
		
		// Same as above with +8 scale, ending in LanzarBola.
		HsBalaGrandeBoss.Add("amount", new Vector3(8, 8, 8));
		HsBalaGrandeBoss.Add("time", 2);
		HsBalaGrandeBoss.Add("easetype", "easeInBack");
        HsBalaGrandeBoss.Add("oncomplete", "LanzarBola");
        HsBalaGrandeBoss.Add("oncompletetarget", this.gameObject);
		HsBalaGrandeBoss.Add("oncompleteparams", PosDot);
		
	}
	void Start () 
	{
		SpriteBoss = gameObject.GetComponent<tk2dSprite>();
		
		StartCoroutine(WaitToStart());
		
	}
	
	//Esperar a que empiecen todos los eventos para iniciar el movimiento
	IEnumerator WaitToStart()
	{
		yield return new WaitForSeconds(1.3f);
		IniciarMovimiento();
	}
	
	void AparicionTexto()
	{
		iTween.MoveTo(gameObject, HsFondoOut);
	}
	
	//Empezar el calculo de posiciones del Boss, el momento de disparo, y todo lo que gire en torno a su movimineto por la escena
	void IniciarMovimiento()
	{
		AnimJetPack.renderer.enabled = false;
		// Player movement and shooting are switched on only once the boss starts acting.
		Dot.GetComponent<ControlDotIphone>().enabled =true;
		Dot.GetComponent<DisparoSelectivoIphone>().enabled = true;
		TiempoLlenadoBala += Time.timeSinceLevelLoad;
		Proyectile1 = Instantiate(proyectile,PuntoDisparo.transform.position,Camera.main.transform.rotation) as GameObject;
		// Gates all of FixedUpdate; it is cleared when the boss's health reaches 0.
		DotEnabled = true;
	
	}
	
	void FixedUpdate () 
	{
		if(DotEnabled)
		{
		if(Comportamiento == 1)
		{
			PrimerComportamiento();
		}
		if(Comportamiento == 2)
		{
			SegundoComportamiento();
		}
		if(Comportamiento == 3)
		{
			TercerComportamiento();
		}
		
		// Orange while the hit window lasts, white otherwise.
		if(EnemigoInmune)
		{	
			if(Time.timeSinceLevelLoad < TiempoInmunidad)
			{
				SpriteBoss.color = new Color(1.0f,0.5f,0.2f,1.0f);
					
			}
			else
			{
				EnemigoInmune = false;
			}
		}
		else
		{
			SpriteBoss.color = Color.white;
		}
		
		}
	}
	
	//Invulnerabilidad	
	void TerminarInmunidad()
	{
			
		EnemigoInmune = false;
			
		
	}
	
	//PRIMER COMPORTAMIENTO DEL BOSS
	void PrimerComportamiento()
	{
		DispararTriple();
		MoverBoss(PosDot);
	}
	
	void MoverBoss(Transform PosicionDot)
	{
		
		Vector3 posicionJugador = PosicionDot.position;
		
		// Calculate the distance from the boss to the player
         Vector3 distanceFromPlayer =  transform.position - posicionJugador;
	
		// Horizontal speed is constant, and vertical speed equals the height gap, so the boss
		// homes on the player. With the boss at y=10 and the player at y=4, vy is -6.
		rigidbody.velocity = new Vector3(speed, -distanceFromPlayer.y, 0);
	}
	
	void DispararTriple()
	{
		// On every charging step the projectile is pinned to the muzzle and the split and reload
		// deadlines restart from now (0.5 s and 1.292 s). A ScaleAdd is also queued, and its
		// oncomplete clears HaciendoBala.
		if(HaciendoBala)
		{
			Proyectile1.transform.position = PuntoDisparo.transform.position;
			TiempoArmaClonada = Time.timeSinceLevelLoad + 0.5f;
			TiempoRecarga = Time.timeSinceLevelLoad + 1.292f;
			iTween.ScaleAdd(Proyectile1, HsBalaBoss);
			
		}
		else
		{
			// After firing, the shot logic runs here on every step.
			RealizarDisparo(PosDot);
		}
			
	}
	
	void RealizarDisparo(Transform PosicionDot)
	{
		HaciendoBala = false;
			Vector3 aRelative =PosicionDot.transform.position - PuntoDisparo.transform.position;
		
		// Before the split, the single projectile flies left with a y speed equal to its height
		// gap to the player, and it ignores the boss's collider.
		if(Time.timeSinceLevelLoad < TiempoArmaClonada)
		{
			Proyectile1.rigidbody.velocity =new Vector3(-proyectilevelocity,aRelative.y,0);
			Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);
			
		}
		
		// Once the split time is reached, the charged projectile is cloned into three, once: the
		// step destroys it.
		if(Time.timeSinceLevelLoad >= TiempoArmaClonada && Proyectile1)
		{	
			//Disparar armas
			Proyectile2 = Instantiate(proyectile,Proyectile1.transform.position,Camera.main.transform.rotation) as GameObject;
			Proyectile3 = Instantiate(proyectile,Proyectile1.transform.position,Camera.main.transform.rotation) as GameObject;
			Proyectile = Instantiate(proyectile,Proyectile1.transform.position,Camera.main.transform.rotation) as GameObject;
			//Eliminar Proyectil 1
			DestroyObject(Proyectile1);
			
		}
		
		if(Time.timeSinceLevelLoad >= TiempoArmaClonada)
		{	
				
			// The upper and lower copies spread at ±6 y speed; the middle one flies straight.
			float Delta =6;
		
		
			if(Proyectile)
			{
				Proyectile.rigidbody.velocity = new Vector3(-proyectilevelocity,0,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile.collider);
			}
			if(Proyectile2)
			{
				Proyectile2.rigidbody.velocity = new Vector3(-proyectilevelocity,Delta,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile2.collider);
			}
			if(Proyectile3)
			{
				Proyectile3.rigidbody.velocity = new Vector3(-proyectilevelocity,-Delta,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile3.collider);
			}
		}
		
		// The reload comes 0.792 s after the split, because both deadlines are fixed on the last
		// charging step. All copies are then destroyed, a fresh projectile is spawned and charging
		// restarts.
		if(Time.timeSinceLevelLoad > TiempoRecarga)
		{
			DestroyObject(Proyectile2);
			DestroyObject(Proyectile3);
			DestroyObject(Proyectile);
			DestroyObject(Proyectile1);
			
			Proyectile1 = Instantiate(proyectile,PuntoDisparo.transform.position,Camera.main.transform.rotation) as GameObject;
			Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);
			// The new projectile is moved to the prefab's stored position; the next charging step
			// pins it back to the muzzle.
			Proyectile1.transform.position = proyectile.transform.position;
			HaciendoBala = true;
			
			
		}
	}
	
	//SEGUNDO COMPORTAMIENTO
	void SegundoComportamiento()
	{
		
		// For 0.1 s after the switch the boss dashes right at speed+4. It then shows Esfera and
		// slows to speed-4, and 4 s after the dash it moves to behaviour 3.
		if(Time.timeSinceLevelLoad < TiempoCambioComportamiento)
		{
			
			DesplazarBoss(true);
			TiempoCambioComportamiento2 = Time.timeSinceLevelLoad +4;
		}
		else
		{
			Esfera.active = true;
			
			DesplazarBoss(false);
			
			if(Time.timeSinceLevelLoad > TiempoCambioComportamiento2)
			{
				Comportamiento = 3;
				// FixedUpdate tests 3 after 2, so behaviour 3 already runs in this same step with
				// the new projectile.
				Proyectile1 = Instantiate(proyectile,PuntoDisparo.transform.position,Camera.main.transform.rotation) as GameObject;
				
			}
			
		}
	}
	
	

	void DesplazarBoss(bool Derecha)
	{
		
		if(Derecha)
		{
			rigidbody.velocity = new Vector3(speed+4,0,0);
			
		}
		else
		{
			rigidbody.velocity = new Vector3(speed - 4,0,1);
			
		}
	}
	
	//TERCER COMPORTAMIENTO
	void TercerComportamiento()
	{		
	
		DispararBola();
		MoverBoss(PosDot);
	}
	void DispararBola()
	{
		if(HaciendoBala)
		{
			// Esfera shows while the ball charges and hides when the ball is launched.
			Esfera.active = true;
			Proyectile1.transform.position = PuntoDisparo.transform.position;
			TiempoRecarga = Time.timeSinceLevelLoad + 1.2f;
			iTween.ScaleAdd(Proyectile1, HsBalaGrandeBoss);
			
		}
		else
		{
			LanzarBola(PosDot);
		}
			
	}
	
	void LanzarBola(Transform PosicionDot)
	{
		Vector3 posicionJugador = PosicionDot.position;
		
		// Calculate the distance from the boss to the player
        Vector3 distanceFromPlayer =  transform.position - posicionJugador;
		
		HaciendoBala = false;
		
		// The ball launches only when the boss's x minus the player's x is under 32. With the boss
		// at 50 and the player at 10 the gap is 40, so nothing moves or reloads this step, and
		// DispararBola keeps coming back here until the gap closes.
		if(distanceFromPlayer.x < 32)
		{
		
			Esfera.active = false;
			Vector3 aRelative =PosicionDot.transform.position - PuntoDisparo.transform.position;
		
			if(Proyectile1)
			{
				// The ball is 5 units faster than the triple shots.
				Proyectile1.rigidbody.velocity =new Vector3(-proyectilevelocity-5,aRelative.y,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);
			
			}
		
			// The reload comes 1.2 s after the last charging step, counted only while in range.
			if(Time.timeSinceLevelLoad > TiempoRecarga)
			{
				DestroyObject(Proyectile1);
			
				Proyectile1 = Instantiate(proyectile,PuntoDisparo.transform.position,Camera.main.transform.rotation) as GameObject;
				Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);
				Proyectile1.transform.position = proyectile.transform.position;
				HaciendoBala = true;
			
			
			}
		}
	}
	
	//CAMBIAR COMPORTAMIENTO DEL COMBATE
	public void CambiarComportamiento(int NuevoComportamiento, float TiempoCambio)
	{
		
		Comportamiento = NuevoComportamiento;
		TiempoCambioComportamiento = Time.timeSinceLevelLoad + 0.1f;
		// Drops the current projectile so the new behaviour starts clean; behaviours 2 and 3
		// create their own.
		DestroyObject(Proyectile1);
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag =="ArmaDot")
		{
			// Each hit updates the bar, opens a 0.1 s tint window, takes 10 health and destroys
			// the bullet.
			ScriptHealthBoss.ChangeHealthBoss();
			EnemigoInmune = true;
			TiempoInmunidad = Time.timeSinceLevelLoad +0.1f;
			EnemyHealth Salud = GetComponent<EnemyHealth>();
			Salud.ControlarSaludBoss(10);
			Destroy(other.gameObject);
			
			if(Salud.SaludActual == 0)
			{
					
				// Stops every behaviour and tint update, which leaves the boss's last velocity
				// unchanged.
				DotEnabled = false;
			}
			
			
		}
	
	}
	void OnBecameVisible() 
	{
		enabled = true; 
	}
	
	void OnBecameInvisible() 
	{
		enabled = false;
	}
}
