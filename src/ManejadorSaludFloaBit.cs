/*
 * Handles health for two enemy kinds, chosen by IsTridox, whose movement lives in a Tridox or
 * FloatBit component. Weapon hits, once the enemy is visible, tint it red and subtract ten. Flame
 * contacts subtract ten once per ColorEnemy cycle, ball-bullet hits subtract 100, and player
 * touches remove a heart. At zero health it removes the matching movement component, awards score
 * through MoverTexto, spawns a pooled explosion and hides itself; MoverTexto destroys the object a
 * second later. Leaving the camera view destroys it immediately.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludFloaBit : MonoBehaviour {

	GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	ArmasEstado Armas;
	tk2dSprite SpriteEnemigo;
	Transform MyTransform;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	PoolEnemigos ScriptPool;
	/// <summary>
	/// Chooses which movement component DecrementaSalud removes on death.
	/// </summary>
	public bool IsTridox;
	ScoreAcumuladoScript ScriptScore;
	Animation Anim;
	Animation AnimArma;
	Vector3 TamanyoInicial;
	public int Salud = 20;
	public int Score = 250;
	int Danyo = 10;
	bool IsEnabled;
	bool IsLanzallamas;
	bool Golpe;
	void Awake()
	{
		ScriptPool = GameObject.Find ("PoolMuerteEnemigo").GetComponent<PoolEnemigos> ();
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
		// Both flame checks matter: IsEnabled blocks damage before first visibility, and
		// IsLanzallamas spaces flame hits by the ColorEnemy cycle.
		if(collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas && IsEnabled){
			IsLanzallamas = true;
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo,false);
		}
	}
	void OnBecameVisible() 
	{
		enabled = true;
		AnimArma = GameObject.Find ("ArmaDotMano").GetComponent<Animation> ();
		GetComponent<ExplosionRevivir>().EnPantalla = true;

		MyTransform = transform;
		Dot = GameObject.FindGameObjectWithTag("Player");
		Anim = Dot.GetComponent<Animation>();
		SpriteEnemigo = gameObject.GetComponent<tk2dSprite>();
		IsEnabled = true;
	}
	void OnBecameInvisible() 
	{
		Destroy(gameObject);
	}
	IEnumerator ColorEnemy()
	{
		
		// The two waits total 0.079 s with no scale tween between them; after that the sprite goes
		// white and flame damage is re-armed.
		yield return new WaitForSeconds(0.039f);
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
		Destroy(gameObject);
	}
	public void DecrementaSalud(int Damage, bool Boss)
	{
		// Salud 20 takes two hits of 10. Any result at or below zero, such as 20 - 100 = -80 from
		// a BalaPelota, takes the death branch.
		Salud -= Damage;
		if (Salud>0) {
			
			AudioSource.PlayClipAtPoint(SoundEnemyHurt,transform.position);
		}
		if (Salud<=0) {
			// Only the component matching IsTridox is removed.
			if(IsTridox){
				Destroy(GetComponent<Tridox>());
			}else{
				Destroy(GetComponent<FloatBit>());
			}
			if(!Golpe){
				Golpe = true;
				StartCoroutine(MoverTexto());
			}
			ScriptPool.CrearExplosion(MyTransform.position);
			
			AudioSource.PlayClipAtPoint(SoundEnemyDie,MyTransform.position);
			// The collider and renderer go away now; the object itself stays until MoverTexto
			// finishes.
			Destroy(gameObject.collider);
			gameObject.renderer.enabled = false;
		}

	}
}
