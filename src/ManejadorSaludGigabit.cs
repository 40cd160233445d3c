/*
 * Handles health for an enemy that fires one projectile after becoming visible. On death it uses
 * either the regular enemy explosion pool or, when IsDiamante is set, a diamond pool. Awake
 * chooses the pool once, so IsDiamante must be set before Awake runs. OnBecameVisible gathers
 * references, records the scale and starts Disparar. DecrementaSalud clears IsActive on death so a
 * pending shot is skipped. Weapon hits grow the sprite and tint it, flames hit once per ColorEnemy
 * cycle, and ball bullets deal 100.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludGigabit : MonoBehaviour {

	GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	ArmasEstado Armas;
	tk2dSprite SpriteEnemigo;
	Transform MyTransform;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	PoolEnemigos ScriptPool;
	PoolDiamantes ScriptPoolDiamantes;
	ScoreAcumuladoScript ScriptScore;
	float TiempoScore;
	Animation Anim;
	Animation AnimArma;
	/// <summary>
	/// Starts true and is cleared on death, so Disparar doesn't fire from a dead, hidden enemy.
	/// </summary>
	bool IsActive = true;
	public bool IsTridox;
	public bool IsDiamante;
	public GameObject Proyectile;
	public float ProyectileVelocity;
	/// <summary>
	/// Aiming uses this inspector-set transform, not the Dot found by tag.
	/// </summary>
	public Transform DotTransform;
	Vector3 TamanyoInicial;

	/// <summary>
	/// Seconds Disparar waits before its single shot.
	/// </summary>
	public float TiempoDisparo;

	public int Salud = 20;
	public int Score = 250;
	int Danyo = 10;
	bool IsEnabled;

	bool IsLanzallamas;
	bool Golpe;

	public AudioClip AudioDisparo;

	void Awake()
	{
		// Only the pool matching IsDiamante is looked up; DecrementaSalud checks the same flag so
		// it uses the one that was set.
		if(!IsDiamante){
			ScriptPool = GameObject.Find ("PoolMuerteEnemigo").GetComponent<PoolEnemigos> ();
		}else{
			ScriptPoolDiamantes = GameObject.Find ("PoolDiamantes").GetComponent<PoolDiamantes> ();
		}
		ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
		MyTransform = transform;
	}
	void LateUpdate()
	{
		Golpe = false;
	}
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "Player"){
			Anim.Play();
			AnimArma.Play();
			ScriptCorazones.QuitarCorazon(true);
		}
		if(collision.gameObject.tag == "ArmaDot" && IsEnabled){
			
			Color ManoRoja = new Color(221.0f/255.0f,0.0f,0.0f,1.0f);
			// Adds 0.2 to the scale; ColorEnemy then scales back to TamanyoInicial instead of
			// subtracting, so overlapping hits still end at the recorded size.
			iTween.ScaleAdd(gameObject, iTween.Hash("x",0.2f,"y",0.2f,"time", 0.039f,"easetype", "linear"));
			
			if(SpriteEnemigo){
				SpriteEnemigo.color = ManoRoja;
			}
			
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo,false);
		}
		if(collision.gameObject.tag == "BalaPelota"){
			DecrementaSalud(100, false);
		}
	}
	void OnTriggerStay(Collider collision)
	{
		if(collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas && IsEnabled){
			IsLanzallamas = true;
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo,false);
		}
	}
	void OnBecameVisible() 
	{
		enabled = true;
		IsEnabled = true;
		GetComponent<ExplosionRevivir>().EnPantalla = true;
		AnimArma = GameObject.Find ("ArmaDotMano").GetComponent<Animation> ();
		MyTransform = transform;
		Dot = GameObject.FindGameObjectWithTag("Player");
		Anim = Dot.GetComponent<Animation>();
		SpriteEnemigo = gameObject.GetComponent<tk2dSprite>();
		TamanyoInicial = MyTransform.transform.localScale;
		// Each time the object becomes visible a new Disparar starts, and each one fires at most
		// one shot.
		StartCoroutine(Disparar());
	}
	void OnBecameInvisible() 
	{
		DestroyObject(gameObject);
	}

	IEnumerator Disparar(){

		// The shot happens only if the enemy is still alive after the delay.
		yield return new WaitForSeconds(TiempoDisparo);
		if(IsActive){
			AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
			// Points from the player to the enemy; only its y component is used.
			Vector3 ShootDirection= MyTransform.position-DotTransform.position;
			GameObject Proyectile1= Instantiate(Proyectile,MyTransform.position,Camera.main.transform.rotation) as GameObject;
			
			// The x velocity is always -ProyectileVelocity, whatever the player's position, and
			// the y velocity is minus the vertical offset. For an enemy at y 3 and a player at y
			// 1, ShootDirection.y is 2 and velocity y is -2, so the shot drifts down toward the
			// player's height. The Vector2 converts to a Vector3 with z 0.
			Proyectile1.rigidbody.velocity =new Vector2(-ProyectileVelocity,-ShootDirection.y);
			// The projectile is removed after 2.5 s whether or not it hits anything.
			DestroyObject(Proyectile1,2.5f);
		}
	}

	IEnumerator ColorEnemy()
	{
		
		yield return new WaitForSeconds(0.039f);
		iTween.ScaleTo(gameObject, iTween.Hash("x",TamanyoInicial.x,"y",TamanyoInicial.y,"time", 0.04f,"easetype", "linear"));
		yield return new WaitForSeconds(0.04f);

		SpriteEnemigo.color = Color.white;
		IsLanzallamas = false;
	}
	IEnumerator MoverTexto()
	{
		ScriptScore.AcumularScore(Score,MyTransform.position);
		yield return new WaitForSeconds(1.0f);
		TerminarFloaBit();
	}
	void TerminarFloaBit()
	{
		DestroyObject(gameObject);
	}
	public void DecrementaSalud(int Damage, bool Boss)
	{
		Salud -= Damage;
		if (Salud>0) {
			
			AudioSource.PlayClipAtPoint(SoundEnemyHurt,transform.position);

		}
		if (Salud<=0) {
			// Golpe keeps score and delayed destruction to once per frame when several lethal hits
			// land together.
			if(!Golpe){
				Golpe = true;
				StartCoroutine(MoverTexto());
			}

			if(!IsDiamante){
				ScriptPool.CrearExplosion(MyTransform.position);
			}else{
				ScriptPoolDiamantes.CrearExplosion(MyTransform.position);
			}
			AudioSource.PlayClipAtPoint(SoundEnemyDie,MyTransform.position);
			// Set before hiding, so a Disparar still waiting finds the enemy dead and skips its
			// shot.
			IsActive = false;
			Destroy(gameObject.collider);
			gameObject.renderer.enabled = false;
		}

	}
}
