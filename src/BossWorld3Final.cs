/*
 * Runs a boss fight in stages. After a taunt, the boss drifts along a sine path. Four gadget
 * removals raise a cannon that sweeps and fires. Later outside calls switch the boss to a
 * red-diamond stage and then a laser stage. Comportamiento picks the movement in Update, while
 * coroutines and InvokeRepeating timers run the animations and attacks. Enabled and Locked gate
 * everything: nothing moves until the taunt sets Enabled, and Locked pauses movement and firing.
 */
using UnityEngine;
using System.Collections;



public class BossWorld3Final : MonoBehaviour {
	public float height = 6;
	public float speed = -15;
	public float AuxSpeed;
	 float push;	
	Transform MyTransform;

	public GameObject Dot;
	bool CambiarRecto = false;
	public GameObject[] GrupoRayo;
	float ValorY = 0;
	public Transform PuntoDisparoCanyon;
	
	public SmoothMoves.BoneAnimation SpriteBoss; 
	public float proyectilevelocity = 10;

	float timingOffset;
	float VariableTiming = 0.15f;
	
	public GameObject Canyon;
	public GameObject Proyectil;
	public GameObject ProyectilPequenyo;
	public AudioClip ClipCambioComportamiento;
	public AudioClip ClipRisa;
	
	 ControlDotIphone ScriptControlDot;
	
	float ValueZ;
	float ValueZBala;
	
	public HealthBarBoss ScriptBar4Diamantes;
	public HealthBarBoss ScriptBarCanyon;
	public HealthBarBoss ScriptBarBoss;
	
	bool Brain = false;
	
	int IndiceArtilugio = 0;
	
	bool Restar;
	public int Comportamiento = 1;

	//Variables necesarias para le comportamiento final o que se utilicen mas de una vez
	public GameObject Laser;
	public AudioClip ClipCargaLaser;
	public AudioClip ClipDisparoLaser;
	public CambiarAlphaDiamante[] ScriptAlphaDiamante;
	public CambiarAlphaDiamante[] ScriptAlphaDiamanteRojo;
	public CambiarAlphaDiamante[] ScriptAlphaDiamanteRojoFinal;
	public CambiarAlphaDiamante ScriptAlphaCabezaLaser;
	bool Cancelar;
	bool Die;
	//Variables necesarias para le comportamiento final o que se utilicen mas de una vez
	
	public AudioClip ClipDisparoBala;
	public ManejadorSaludCanyon ScriptCanyon;
	
	float tparam;
	
	void Awake (){
		MyTransform = transform;
	}
	
	
	void OnBecameVisible () {
		enabled = true;
		// Once the taunt is over, a later sight does not replay it.
		if ( Enabled ){
			return;
		}
		SpriteBoss.CrossFade("00Espera");
		StartCoroutine(Delay ());
	}
	
	/// <summary>
	/// The taunt lasts 5.6 seconds in total. Enabled is set only at its end, so Update keeps the
	/// boss still until the laugh finishes.
	/// </summary>
	IEnumerator Delay () {
		yield return new WaitForSeconds(1.5f);
		for ( int i = 0; i < ScriptAlphaDiamante.Length; i++){
			ScriptAlphaDiamante[i].ActivarDiamante();
		}
		yield return new WaitForSeconds(2);
		AudioSource.PlayClipAtPoint(ClipRisa,MyTransform.position);
		SpriteBoss.CrossFade("002Reir");
		yield return new WaitForSeconds(1.7f);
		SpriteBoss.CrossFade("001Stand");
		yield return new WaitForSeconds(0.4f);		
		Crono.active = true;
		Enabled = true;
	}
	
	public void ComenzarBoss(){
		AuxSpeed = speed;
		// AuxSpeed is the working speed that Update and the later stages change, leaving speed as
		// the configured value. timingOffset shifts the phase of the sine bob.
		timingOffset	=314.15927f;
	}
	void OnBecameInvisible(){
		// This only stops Update, until the boss is seen again. Coroutines and InvokeRepeating
		// started on this component keep running.
		enabled = false;
	}
	
	public void DesactivarArtilugio(){
		IndiceArtilugio++;
		// Only the fourth call starts the cannon stage; because the test is equality, later calls
		// do nothing more.
		if ( IndiceArtilugio == 4 ){
			DestroyObject(ScriptBar4Diamantes.gameObject);
			StartCoroutine(ActivarCanyon());
		}
	}
	
	
	IEnumerator ActivarCanyon () {
		AudioSource.PlayClipAtPoint(ClipCambioComportamiento,MyTransform.position);
		SpriteBoss.CrossFade("003Enfado");
		yield return new WaitForSeconds(1);
		SpriteBoss.CrossFade("004Invocar_Diamante");
		// Canyon is checked before each step because the cannon object may have been destroyed
		// during the waits.
		if ( Canyon ){
			ScriptCanyon.ActivarCanyon();
		}
		yield return new WaitForSeconds(2);
		Canyon.GetComponent<CambiarAlphaDiamante>().ActivarDiamante();
		ScriptBarCanyon.gameObject.SetActiveRecursively(true);
		if ( Canyon ){
			iTween.MoveAdd(Canyon, iTween.Hash("y", 5, "time", 1.9f, "easetype", "easeinoutsine", "islocal", true));
			yield return new WaitForSeconds (2);	
		}
		if ( Canyon ){
			iTween.RotateTo(Canyon, iTween.Hash("z", 75, "time", 0.5f, "easetype", "easeinoutsine", "islocal", true));
			// ValueZBala stays equal to ValueZ minus 90, the cannon's tilt from level, and sets
			// each bullet's vertical speed in MoverCanyon.
			ValueZ = 75;
			ValueZBala = -15;
			yield return new WaitForSeconds (0.6f);
		}
		if ( Canyon ){
			// The sweep repeats every 0.4 seconds until ActivarMovimientoFinal cancels it.
			InvokeRepeating("MoverCanyon",0.4f, 0.4f);
		}
		yield return new WaitForSeconds (2);
		SpriteBoss.CrossFade("005Diamante");
	}
	
	public void ActivarMovimientoFinal (){
		CancelInvoke("MoverCanyon");
		StartCoroutine(DelayMovimientoFinal());
	}
	
	IEnumerator DelayMovimientoFinal () {
		// Stage 4 reuses the sine movement of stage 1 in Update.
		Comportamiento = 4;
		AudioSource.PlayClipAtPoint(ClipCambioComportamiento,MyTransform.position);
		SpriteBoss.CrossFade("006Diamante_Rompe");
		yield return new WaitForSeconds(1.5f);
		ScriptBarBoss.gameObject.SetActiveRecursively(true);
		SpriteBoss.CrossFade("007Atacar_Mandibula");
		for(int i=0; i < ScriptAlphaDiamanteRojo.Length; i++){
			ScriptAlphaDiamanteRojo[i].ActivarDiamante();
			DiamanteRojoBoss ScriptDiamanteRojoBoss =  ScriptAlphaDiamanteRojo[i].gameObject.GetComponent<DiamanteRojoBoss>();
			ScriptAlphaDiamanteRojo[i].collider.enabled = true;
			ScriptDiamanteRojoBoss.ActivarDiamanteRojo();
		}
		CuerpoBossFinal.gameObject.collider.enabled = true;
	}
	
	public void ComportamientoFinal () {
		Comportamiento = 5;
		for ( int a = 0; a < ScriptAlphaDiamanteRojo.Length ; a++){
			DestroyObject(ScriptAlphaDiamanteRojo[a].gameObject);	
		}
		StartCoroutine(ComportamientoFinalLaser());
	}
	
	IEnumerator ComportamientoFinalLaser () {
		AudioSource.PlayClipAtPoint(ClipCambioComportamiento,MyTransform.position);
		SpriteBoss.CrossFade("008Romper_Mandibula");
		yield return new WaitForSeconds(2);
		for(int i=0; i < ScriptAlphaDiamanteRojoFinal.Length; i++){
			ScriptAlphaDiamanteRojoFinal[i].ActivarDiamante();		
			ScriptAlphaDiamanteRojoFinal[i].collider.enabled = true;
		}
		ScriptManejadorCuerpo.IsHide = false;
		SpriteBoss.CrossFade("009Laser_Pasivo");
		// With the default height of 6, the bob amplitude drops to 5, and forward speed slows to
		// 13.
		height--;
		AuxSpeed = -13;
		speed = -13;
		// Each DelayLaser cycle takes 3.8 seconds, so it finishes before the next 5-second repeat.
		InvokeRepeating("DispararLaser",0.3f,5);
	}
	
	public void CancelarDisparo () {
		CancelInvoke("DispararLaser");
		// Cancelar also stops a charge already under way from switching the laser on. The charge
		// animation still plays out.
		Cancelar = true;
	}
	/// <summary>
	/// Each call turns the cannon 5 degrees. Starting from 75, the first call gives ValueZ 80 and
	/// ValueZBala -10, and six calls reach 105, where the direction flips.
	/// </summary>
	void MoverCanyon () {		
		if ( Restar ){
			ValueZ -= 5;
			ValueZBala -= 5;
		}else{
			ValueZ += 5;
			ValueZBala += 5;
		}
		iTween.RotateTo(Canyon, iTween.Hash("z", ValueZ, "time", 0.3f, "easetype", "easeinoutsine", "islocal", true));
		
		if ( !Locked ){
			GameObject Shoot = Instantiate(Proyectil,PuntoDisparoCanyon.position,Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala,MyTransform.position);		
			// The bullet flies left at proyectilevelocity and upward by the negated tilt. At
			// ValueZ 80 that is 10 up; at 105 it is 15 down.
			Shoot.rigidbody.velocity = new Vector2(-proyectilevelocity,-ValueZBala);
			// Keeps the bullet from colliding with the boss that fired it; it is then removed
			// after 2 seconds.
			Physics.IgnoreCollision(MyTransform.collider,Shoot.collider);
			DestroyObject(Shoot,2);		
		}
		
		// Exact float comparison works here because ValueZ only moves in whole steps of 5 from 75.
		if ( ValueZ == 105 ){
			Restar = true;
		}
		
		if ( ValueZ == 75 ){
			Restar = false;
		}	
	}
	
	
	/// <summary>
	/// Locked freezes movement in Update, stops cannon bullets and skips laser shots, while the
	/// timers keep running.
	/// </summary>
	public bool Locked;
	public bool Enabled;
	

	
	public GameObject CuerpoBossFinal;
	public ManejadorCuerpoBossFinal ScriptManejadorCuerpo;
	
		void Update () {
		if ( Enabled && !Locked ){
		
			if ( Comportamiento == 1 || Comportamiento == 4 || Comportamiento == 5 ){
				// Sine bob: with AuxSpeed -15 and VariableTiming 0.15, the angle changes by 2.25
				// radians per second, giving a period of about 2.8 seconds. The vertical speed
				// swings between plus and minus height. The x speed is -AuxSpeed, so -15 moves the
				// boss 15 units per second along +x.
				push = Mathf.Sin((Time.timeSinceLevelLoad * VariableTiming + timingOffset)* AuxSpeed)*height;
				MyTransform.Translate(new Vector2(-AuxSpeed,push)* Time.deltaTime);
			}
		
		
			if ( Comportamiento == 2 ){
				// tparam grows by 1.2 per second of scaled time. It reaches 1 after about 0.83
				// seconds, and Mathf.Lerp clamps it there.
				tparam += Time.deltaTime * 1.2f;
				// Lerping from the current AuxSpeed each frame eases it toward -5, and it equals
				// -5 exactly once tparam reaches 1.
				AuxSpeed = Mathf.Lerp(AuxSpeed,-5,tparam);  
				Time.timeScale = Mathf.Lerp(1f, 0.5f, tparam);
				SpriteBoss.SetBoneColor("body",Color.red, 1f);
				if ( tparam >= 1f){
					// Stage 3 matches neither branch, so Update stops moving the boss.
					Comportamiento = 3;
				}
				push = Mathf.Sin((Time.timeSinceLevelLoad * VariableTiming + timingOffset)* AuxSpeed)*height;
				MyTransform.Translate(new Vector2(-AuxSpeed,push)* Time.deltaTime);
			}
			
		}
	}

	void DispararLaser(){
		if ( !Locked ){
			AudioSource.PlayClipAtPoint(ClipCargaLaser,MyTransform.position);
			StartCoroutine(DelayLaser());
		}
	}
	
	IEnumerator DelayLaser (){
		SpriteBoss.CrossFade("010Cargar_Laser");
		ScriptAlphaCabezaLaser.ActivarDiamante();
		yield return new WaitForSeconds(2.1f);
		SpriteBoss.CrossFade("011Disparar_Laser");
		// The charge animation still plays when cancelled, but the laser object stays off.
		if ( !Cancelar ){
			AudioSource.PlayClipAtPoint(ClipDisparoLaser,MyTransform.position);
			Laser.SetActiveRecursively(true);	
		}
		yield return new WaitForSeconds(1.7f);
		ScriptAlphaCabezaLaser.CancelarDiamante();
		SpriteBoss.CrossFade("009Laser_Pasivo");
		// Laser is checked because the object may have been destroyed during the wait.
		if ( Laser ){
			Laser.SetActiveRecursively(false);		
		}
	}
	public GameObject Crono;
}
