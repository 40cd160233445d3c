/*
 * Handles health for an enemy whose motion comes from a BoteTween component. Player contacts play
 * animations and remove a heart. Weapon contacts tint it red and subtract ten, flame contacts
 * subtract ten once per ColorEnemy cycle, and ball-bullet contacts subtract 100. Becoming visible
 * gathers references and the starting scale and enables weapon hits; leaving the view destroys the
 * object. At zero health it removes BoteTween, awards score through MoverTexto, spawns a pooled
 * explosion and hides itself until MoverTexto destroys the object a second later.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludEnemigoC : MonoBehaviour {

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
	/// <summary>
	/// Public here, so the weapon animation comes from the inspector rather than a lookup by name.
	/// </summary>
	public Animation AnimArma;
	Vector3 TamanyoInicial;
	public int Salud = 20;
	public int Score = 250;
	int Danyo = 10;
	bool IsEnabled;
	bool IsLanzallamas;
	bool Golpe;
	/// <summary>
	/// Set on the first weapon hit and never cleared in this class, so only that first hit gets the
	/// grow tween. Later hits still tint and damage, and ColorEnemy still tweens back to
	/// TamanyoInicial.
	/// </summary>
	bool isGolpe;
	void Awake()
	{
		ScriptPool = GameObject.Find ("PoolMuerteEnemigo").GetComponent<PoolEnemigos> ();
		ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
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
			if(!isGolpe){
				isGolpe = true;
				iTween.ScaleAdd(gameObject, iTween.Hash("x",0.2f,"y",0.2f,"time", 0.039f,"easetype", "linear"));
			}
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
		// Unlike weapon hits, flame damage here doesn't wait for IsEnabled.
		if(collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas){
			IsLanzallamas = true;
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo,false);
		}
	}

	void OnBecameVisible() 
	{
		enabled = true;
		GetComponent<ExplosionRevivir>().EnPantalla = true;
		MyTransform = transform;
		Dot = GameObject.FindGameObjectWithTag("Player");
		Anim = Dot.GetComponent<Animation>();
		SpriteEnemigo = gameObject.GetComponent<tk2dSprite>();
		// Recorded on each visibility so ColorEnemy can scale back to it after the grow tween.
		TamanyoInicial = MyTransform.transform.localScale;
		IsEnabled = true;
	}
	void OnBecameInvisible() 
	{
		DestroyObject(gameObject);
	}
	IEnumerator ColorEnemy()
	{
		
		yield return new WaitForSeconds(0.039f);
		iTween.ScaleTo(gameObject, iTween.Hash("x",TamanyoInicial.x,"y",TamanyoInicial.y,"time", 0.04f,"easetype", "linear"));
		yield return new WaitForSeconds(0.04f);

		// Resets to white rather than to a saved color.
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
		Salud -= Damage;
		if (Salud>0) {
			
			AudioSource.PlayClipAtPoint(SoundEnemyHurt,transform.position);
		}
		if (Salud<=0) {
			// BoteTween is removed before the object is hidden and kept alive for MoverTexto's
			// one-second wait.
			Destroy(GetComponent<BoteTween>());
			if(!Golpe){
				Golpe = true;
				// Starting score and delayed destruction once per frame keeps several lethal hits
				// in one frame from awarding score twice.
				StartCoroutine(MoverTexto());
			}

			ScriptPool.CrearExplosion(MyTransform.position);
			
			AudioSource.PlayClipAtPoint(SoundEnemyDie,MyTransform.position);
			Destroy(gameObject.collider);
			// The object isn't destroyed here, so the MoverTexto coroutine keeps running until it
			// calls TerminarFloaBit.
			gameObject.renderer.enabled = false;
		}

	}
}
