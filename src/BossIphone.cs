/*
 * Runs a three-phase boss fight, driven from FixedUpdate while DotEnabled is set, with
 * Comportamiento picking the phase. Phases 1 and 3 charge a projectile with an iTween scale whose
 * completion callback fires it. Phase 1 then splits the shot into three, and phase 3 throws it
 * whole. Phase 2 is entered through CambiarComportamiento with an absolute end time. It then moves
 * on to phase 3 by itself. Weapon hits in OnTriggerStay apply damage and a short tint, and zero
 * health stops the phase loop.
 */
using UnityEngine;
using System.Collections;

public class BossIphone : MonoBehaviour {
	
	public int Comportamiento=1;
	
	//mensaje triple ataque de boss en bunker
	public tk2dTextMesh TextoBoss;
	//tiempo para avisar en mensaje
	private float TiempoCambioComportamiento;
	private float TiempoCambioComportamiento2;
	
	//animacion de dot
	private AnimationManager AnimDot;
	
	public GameObject ObjetoAgitar;
	private bool HaciendoBala=true;
	private float TiempoLlenadoBala =2f;
	//tres balas de boss
	private GameObject Proyectile1,Proyectile2,Proyectile3;
	//movimiento
	private float proyectilevelocity=20;
	private float speed=15;
	//dot
	public GameObject Dot;
	public Transform PosDot;
	//bala normal
	public GameObject proyectile;
	public GameObject PuntoDisparo;
	public bool Disparo;
	public bool DotEnabled = false;
	private Vector3 ShootDirection;
	//sprite
	tk2dSprite AnimJetPack;
	//jetpack
	public GameObject ManejadorNivelesArmas;
	private float TiempoRecarga;
	private float TiempoDamage;
	private float cannonAngle;
	private GameObject Proyectile;
	//sistema de inmunidad
	private bool EnemigoInmune = false;
	private float TiempoArmaClonada=0;
	//esfera de bola de boss
	private GameObject Esfera;
	private float TiempoColision=0;
	private float ColorR=0;
	private float TiempoInmunidad=0;
	//animacion de desplazamiento de boss
	Hashtable HsShake = new Hashtable();
	Hashtable HsAparicion = new Hashtable();
	Hashtable HsFondoOut = new Hashtable();
	Hashtable HsBalaBoss = new Hashtable();
	Hashtable HsBalaGrandeBoss = new Hashtable();
	//sprite para el boss cuando coje arma o su bola se destruye
	tk2dSprite SpriteBoss;
	
	
	
	void Awake () {
		AnimJetPack = GameObject.Find("FuegoJetpack").GetComponent<tk2dAnimatedSprite>(); 
		AnimDot = GameObject.Find("Dot").GetComponent<AnimationManager>();
		AnimDot.AnimClip=4;
		
		AnimJetPack.renderer.enabled=false;
		
		Esfera = GameObject.Find("Esfera");
		Esfera.active=false;
		
		HsShake.Add("amount",new Vector3(0,5f,0));
		HsShake.Add("time",4);
		HsShake.Add("oncomplete","AparicionBoss");
		HsShake.Add("oncompletetarget",gameObject);
		
		HsAparicion.Add("path", iTweenPath.GetPath("PathBoss"));
		HsAparicion.Add("movetopath",true);
		HsAparicion.Add("islocal",true);
		HsAparicion.Add("time",14f);
		HsAparicion.Add("easetype","easeInQuad");
		HsAparicion.Add("oncomplete","IniciarMovimiento");
		
		HsFondoOut.Add("delay",5);
		HsFondoOut.Add("oncomplete","IniciarMovimiento");
		
		// The charge tween grows the shot by 4 per axis over 2 s. It then calls
		// RealizarDisparo(PosDot) on this object, which clears HaciendoBala and ends the charge.
		HsBalaBoss.Add("amount",new Vector3(4,4,4));
		HsBalaBoss.Add("time",2);
		HsBalaBoss.Add("easetype","easeInBack");
		HsBalaBoss.Add("oncomplete","RealizarDisparo");
		HsBalaBoss.Add("oncompletetarget",gameObject);
		HsBalaBoss.Add("oncompleteparams",PosDot);
		
		// This is the same pattern for the phase 3 ball: twice the growth, completing into
		// LanzarBola.
		HsBalaGrandeBoss.Add("amount",new Vector3(8,8,8));
		HsBalaGrandeBoss.Add("time",2);
		HsBalaGrandeBoss.Add("easetype","easeInBack");
		HsBalaGrandeBoss.Add("oncomplete","LanzarBola");
		HsBalaGrandeBoss.Add("oncompletetarget",gameObject);
		HsBalaGrandeBoss.Add("oncompleteparams",PosDot);
	}
	
	void Start () {
		SpriteBoss = gameObject.GetComponent<tk2dSprite>();
		// Start calls IniciarMovimiento directly, so the fight begins at once.
		IniciarMovimiento();
	}
	
	private void AparicionTexto(){
		TextoBoss.renderer.enabled=true;
		iTween.MoveTo(gameObject,HsFondoOut);
	}
	
	/// <summary>
	/// Hands control and shooting to the dot's scripts and creates the first projectile to charge.
	/// It also sets DotEnabled, which gates FixedUpdate.
	/// </summary>
	private void IniciarMovimiento(){
		AnimJetPack.renderer.enabled=false;
		Dot.GetComponent<ControlDotIphone>().enabled=true;
		Dot.GetComponent<DisparoSelectivoIphone>().enabled=true;
		TiempoLlenadoBala+= Time.timeSinceLevelLoad;
		Proyectile1 = Instantiate(proyectile, PuntoDisparo.transform.position, Camera.main.transform.rotation) as GameObject;
		DotEnabled = true;
	}
	
	void FixedUpdate () {
		if(DotEnabled){
			if(Comportamiento==1){
				PrimerComportamiento();
			}
			if(Comportamiento==2){
				SegundoComportamiento();
			}
			if(Comportamiento==3){
				TercerComportamiento();
			}
			
			// A hit keeps the boss orange for 0.1 s past the last contact, then the flag clears
			// and the next step restores white.
			if(EnemigoInmune){
				if(Time.timeSinceLevelLoad < TiempoInmunidad){
					SpriteBoss.color = new Color(1f,0.5f,0.2f,1f);
				}
				else{
					EnemigoInmune = false;
				}
			}
			else{
				SpriteBoss.color = Color.white;
			}
		}
	}
	
	void TerminarInmunidad(){
		EnemigoInmune=false;
	}
	
	private void PrimerComportamiento(){
		DispararTriple();
		MoverBoss(PosDot);
	}
	
	private void MoverBoss(Transform PosicionDot){
		Vector3 PosicionDotG = PosicionDot.position;
		Vector3 relativePos=transform.position - PosicionDotG;
		// Within 32 units ahead of the dot, the boss moves right at speed. Its y velocity closes
		// the height gap: a boss 3 units above the dot gets −3. Farther ahead, it stops.
		if(relativePos.x<32){
			rigidbody.velocity = new Vector3(speed,-relativePos.y,0);
		}
		else{
			rigidbody.velocity = Vector3.zero;
		}
	}

	private void DispararTriple(){
		if(HaciendoBala){
			Proyectile1.transform.position=PuntoDisparo.transform.position;
			// This runs on every physics step while charging, so both deadlines keep moving
			// forward. The split comes 0.5 s and the reload 1.292 s after the last charging step.
			TiempoArmaClonada=Time.timeSinceLevelLoad + 0.5f;
			TiempoRecarga=Time.timeSinceLevelLoad + 1.292f;
			iTween.ScaleAdd(Proyectile1,HsBalaBoss );
			}
		else{
			RealizarDisparo(PosDot);
		}
	}
	
	private void RealizarDisparo(Transform PosicionDot){

		HaciendoBala = false;
		Vector3 relativePos = PosicionDot.transform.position - PuntoDisparo.transform.position;
		
		if(Time.timeSinceLevelLoad < TiempoArmaClonada){
			// Before the split, the shot flies left at 20 with a vertical speed equal to the dot's
			// height difference.
			Proyectile1.rigidbody.velocity= new Vector3(-proyectilevelocity,relativePos.y,0);
			Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);
			}
		// Once the split time is reached, the charged shot splits into three, once: the split
		// destroys it.
		if(Time.timeSinceLevelLoad >=TiempoArmaClonada && Proyectile1){
			Proyectile2 = Instantiate(proyectile, Proyectile1.transform.position, Camera.main.transform.rotation) as GameObject;
			Proyectile3 = Instantiate(proyectile, Proyectile1.transform.position, Camera.main.transform.rotation) as GameObject;
			Proyectile = Instantiate(proyectile, Proyectile1.transform.position, Camera.main.transform.rotation) as GameObject;
			DestroyObject(Proyectile1);}
		// After the split, every step sets the three copies to go straight left and at ±6
		// vertically, forming a fan. Each check skips copies already destroyed.
		if(Time.timeSinceLevelLoad >= TiempoArmaClonada){
			float YDifference;
			YDifference = 6;
			
			if(Proyectile){
				Proyectile.rigidbody.velocity= new Vector3(-proyectilevelocity,0,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile.collider);}
			
			if(Proyectile2){
				Proyectile2.rigidbody.velocity= new Vector3(-proyectilevelocity,YDifference,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile2.collider);
			}
			if(Proyectile3){
				Proyectile3.rigidbody.velocity= new Vector3(-proyectilevelocity,-YDifference,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile3.collider);}
			
			}
		// At reload, all shots are cleared and a fresh projectile is made. HaciendoBala is set
		// again, so the next step restarts the charge and DispararTriple snaps the projectile back
		// to PuntoDisparo.
		if(Time.timeSinceLevelLoad > TiempoRecarga){
			DestroyObject(Proyectile2);
			DestroyObject(Proyectile3);
			DestroyObject(Proyectile);
			DestroyObject(Proyectile1);
			Proyectile1 = Instantiate(proyectile, PuntoDisparo.transform.position, Camera.main.transform.rotation) as GameObject;
			Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);
			Proyectile1.transform.position=proyectile.transform.position;
			HaciendoBala=true;
			}
	}
	
	private void SegundoComportamiento(){
		// TiempoCambioComportamiento is an absolute time. With a change at t = 10 and TiempoCambio
		// = 15, the boss strafes right until 15. The sphere then shows and the boss slows, and
		// phase 3 begins about 4 s later, near 19.
		if(Time.timeSinceLevelLoad < TiempoCambioComportamiento){
			DesplazarBoss(true);
			// The second deadline is pushed forward on every strafing step, so it ends up 4 s
			// after the strafe ends.
			TiempoCambioComportamiento2 = Time.timeSinceLevelLoad + 4;
			
		}
		else{
			Esfera.active=true;
			DesplazarBoss(false);
			if(Time.timeSinceLevelLoad > TiempoCambioComportamiento2){
				Comportamiento=3;
				// CambiarComportamiento destroyed the old projectile, so phase 3 needs a new one
				// to charge.
				Proyectile1 = Instantiate(proyectile, PuntoDisparo.transform.position, Camera.main.transform.rotation) as GameObject;
			}
			}
	}
	
	private void DesplazarBoss(bool Derecha){
		if(Derecha){
			rigidbody.velocity = new Vector3(speed+3,0,0);
		}
		else{
			rigidbody.velocity = new Vector3(speed-3,0,1);
		}
	}
	
	private void TercerComportamiento(){
		DispararBola();
		MoverBoss(PosDot);
	}
	
	private void DispararBola(){
		
		if(HaciendoBala){
			Esfera.active=true;
			Proyectile1.transform.position=PuntoDisparo.transform.position;
			// As in the triple shot, this reload deadline is measured from the last charging step.
			TiempoRecarga=Time.timeSinceLevelLoad + 1.2f;
			iTween.ScaleAdd(Proyectile1,HsBalaGrandeBoss);
			}
		else{
			LanzarBola(PosDot);
		}
	}
	
	private void LanzarBola(Transform PosicionDot){
		Vector3 PosicionDotG = PosicionDot.position;
		Vector3 relativePos = transform.position - PosicionDotG;
		
		HaciendoBala = false;
		
		// The ball is thrown only while the boss is within 32 units of the dot. Until then it
		// waits in place with HaciendoBala already cleared. It flies 5 units faster than normal
		// shots.
		if(relativePos.x<32){
			Esfera.active=false;
			Vector3 relativePos2 = PosicionDot.transform.position - PuntoDisparo.transform.position;

			
			if(Proyectile1){
				Proyectile1.rigidbody.velocity= new Vector3(-proyectilevelocity-5,relativePos2.y,0);
				Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);}

			if(Time.timeSinceLevelLoad > TiempoRecarga){
				DestroyObject(Proyectile1);
				Proyectile1 = Instantiate(proyectile, PuntoDisparo.transform.position, Camera.main.transform.rotation) as GameObject;
				Physics.IgnoreCollision(transform.root.collider, Proyectile1.collider);
				Proyectile1.transform.position=proyectile.transform.position;
				// Re-arming the flag lets the next step hide the throw and start a new charge,
				// showing the sphere again.
				HaciendoBala=true;
				}
			}
	}
	
	public void CambiarComportamiento(int NuevoComportamiento,float TiempoCambio){
		// The previous phase's charged projectile is destroyed. Phase 2 keeps Proyectile1 empty
		// until it hands over to phase 3.
		Comportamiento=NuevoComportamiento;
		TiempoCambioComportamiento = TiempoCambio;
		DestroyObject(Proyectile1);
	}
	

	void OnTriggerStay(Collider other) {
		// Each physics step a weapon overlaps the boss deals 10 damage and destroys that weapon.
		// The immunity flag drives the tint in FixedUpdate.
		if(other.gameObject.tag=="Armas"){
				EnemigoInmune=true;
				TiempoInmunidad = Time.timeSinceLevelLoad + 0.1f;
				
				EnemyHealthIphone HealthScript = GetComponent<EnemyHealthIphone>();

				HealthScript.ControlarSaludBoss(10);
				Destroy(other.gameObject);
				
				if(HealthScript.SaludActual==0){
					// Clearing DotEnabled halts all phase logic, and the rigidbody keeps its last
					// velocity.
					DotEnabled = false;
				}
		}
	}
}
