/*
 * Tracks an enemy's health and reacts to trigger contacts. A player touch plays the player and
 * weapon animations and removes a heart. Weapon and flame contacts briefly enlarge the sprite,
 * tint it red and subtract ten health, and a ball-bullet contact subtracts 100. ColorEnemy undoes
 * the hit feedback and re-arms flame damage. When health reaches zero, DecrementaSalud awards
 * score once, spawns a pooled explosion, sets the orbiting companions in MosquisBonker to attack,
 * optionally drops an item from a crowned enemy and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludBonkerFly : MonoBehaviour {

	GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	ArmasEstado Armas;
	tk2dSprite SpriteEnemigo;
	Transform MyTransform;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	PoolEnemigos ScriptPool;
	ScoreAcumuladoScript ScriptScore;
	float TiempoScore;
	Animation Anim;
	Animation AnimArma;
	public GameObject[] MosquisBonker;
	public bool IsCorona;
	public tk2dSprite SpriteCorona;
	public GameObject PrefabItem;

	Color ColorInicial;

	public int Salud = 20;
	public int Score = 250;
	int Danyo = 10;
	/// <summary>
	/// Cleared every LateUpdate, so score is awarded at most once per frame even if several lethal
	/// hits land in the same frame before Destroy takes effect.
	/// </summary>
	bool Golpe;
	bool IsEnabled;
	bool IsLanzallamas;

	void Awake()
	{
		ScriptPool = GameObject.Find ("PoolMuerteEnemigo").GetComponent<PoolEnemigos> ();
		ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
		MyTransform = transform;
	}
	void LateUpdate()
	{
		// Runs after the frame's trigger callbacks, re-arming the once-per-frame score guard for
		// the next frame.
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
			
			
			// A fixed hit tint with red 221/255 (about 0.87) and full alpha; ColorEnemy restores
			// ColorInicial afterwards.
			Color ManoRoja = new Color(221.0f/255.0f,0.0f,0.0f,1.0f);
			// Grows the object by 0.2 on x and y over 0.039 s. ColorEnemy later adds -0.2 over
			// 0.04 s, so the net scale change is zero once both tweens finish.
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
		// IsLanzallamas lets a continuous flame contact deal damage only once per ColorEnemy cycle
		// of about 0.079 s, rather than on every physics step it stays inside.
		if(collision.gameObject.tag == "Lanzallamas" && IsEnabled && !IsLanzallamas){
			IsLanzallamas = true;
			iTween.ScaleAdd(gameObject, iTween.Hash("x",0.2f,"y",0.2f,"time", 0.039f,"easetype", "linear"));
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo,false);
		}
	}
	/// <summary>
	/// References are gathered on first visibility, so a Player contact before then finds Anim
	/// unset; weapon and flame hits wait for IsEnabled.
	/// </summary>
	void OnBecameVisible() 
	{
		enabled = true;
		GetComponent<ExplosionRevivir>().EnPantalla = true;
		IsEnabled = true;
		MyTransform = transform;
		Dot = GameObject.FindGameObjectWithTag("Player");
		Anim = Dot.GetComponent<Animation>();
		AnimArma = GameObject.Find ("ArmaDotMano").GetComponent<Animation> ();
		SpriteEnemigo = gameObject.GetComponent<tk2dSprite>();
		// The color read here is the one ColorEnemy puts back after each red flash.
		ColorInicial = SpriteEnemigo.color;
	}
	void OnBecameInvisible() 
	{
		// Leaving the camera view destroys the enemy outright.
		Destroy(gameObject);
	}
	IEnumerator ColorEnemy()
	{
		
		// Waits out the 0.039 s grow tween before shrinking back over 0.04 s.
		yield return new WaitForSeconds(0.039f);
		iTween.ScaleAdd(gameObject, iTween.Hash("x",-0.2f,"y",-0.2f,"time", 0.04f,"easetype", "linear"));
		yield return new WaitForSeconds(0.04f);

		SpriteEnemigo.color = ColorInicial;
		// Re-arms flame damage only after the full 0.079 s cycle.
		IsLanzallamas = false;
	}
	void TerminarBonkerFly()
	{
		Destroy(gameObject);
	}
	public void DecrementaSalud(int Damage, bool Boss)
	{
		// With the default Salud 20 and Danyo 10, the first weapon hit leaves 10 and plays the
		// hurt sound. The second reaches 0 and takes the death branch. A BalaPelota hit of 100
		// kills at once, leaving -80.
		Salud -= Damage;
		if (Salud>0) {
			
			AudioSource.PlayClipAtPoint(SoundEnemyHurt,transform.position);
		}
		if (Salud<=0) {
			if(!Golpe){
				Golpe = true;
				ScriptScore.AcumularScore(Score, MyTransform.position);
			}

			ScriptPool.CrearExplosion(MyTransform.position);
			
			AudioSource.PlayClipAtPoint(SoundEnemyDie,MyTransform.position);
			// Each non-null companion has its RotateAround attack started; empty or destroyed
			// slots are skipped.
			for(int i=0; i<MosquisBonker.Length; i++){
				if(MosquisBonker[i]){
					MosquisBonker[i].GetComponent<RotateAround>().ActivarAtaque();
				}
			}
			if(IsCorona){
				DestroyObject(SpriteCorona.gameObject);
				// The item spawns at the enemy's position, facing the main camera's rotation.
				Instantiate(PrefabItem,MyTransform.position, Camera.mainCamera.transform.rotation);
			}
			Destroy(gameObject);
		}

	}
}
