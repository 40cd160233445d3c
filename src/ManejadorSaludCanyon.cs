/*
 * Handles health for a cannon piece of a boss, which ignores hits until ActivarCanyon records its
 * scale and sprite and enables it. Weapon contacts scale it up from the recorded size, tint it
 * red, update the boss health bar and subtract ten health. Flame contacts subtract ten once per
 * ColorEnemy cycle. At zero health it removes the health bar, starts the boss's final movement,
 * awards score and plays a particle explosion. It then hides itself, and the object is destroyed
 * about 1.2 s later through MoverTexto.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludCanyon : MonoBehaviour {
	public ParticleSystem Explosion;
	GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	ArmasEstado Armas;
	tk2dSprite SpriteEnemigo;
	Transform MyTransform;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	ScoreAcumuladoScript ScriptScore;
	float TiempoScore;
	Animation Anim;

	Color ColorInicial;
	Vector3 TamanyoInicial;

	public int Salud = 20;
	public int Score = 250;
	int Danyo = 10;

	bool IsEnabled;
	bool IsLanzallamas;
	public BossWorld3Final ScriptBoss;
	public HealthBarBoss ScriptBarHealth;
	void Awake()
	{
		ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
	}
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "ArmaDot" && IsEnabled){
			
			
			Color ManoRoja = new Color(221.0f/255.0f,0.0f,0.0f,1.0f);
			// ScaleTo targets the recorded size plus 0.3 instead of adding to the current scale,
			// so rapid repeated hits don't pile up growth; ColorEnemy tweens back to
			// TamanyoInicial.
			iTween.ScaleTo(gameObject, iTween.Hash("x",TamanyoInicial.x + 0.3f,"y",TamanyoInicial.y + 0.3f,"time", 0.039f,"easetype", "linear"));
			
			if(SpriteEnemigo){
				SpriteEnemigo.color = ManoRoja;
			}
			ScriptBarHealth.ChangeHealthBoss();
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo,false);
		}
		// Flame damage here is taken only on trigger enter, not while the flame stays inside.
		if(collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas && IsEnabled){
			IsLanzallamas = true;
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo,false);
		}
	}
	public void ActivarCanyon()
	{
		enabled = true;
		IsEnabled = true;
		MyTransform = transform;
		TamanyoInicial = MyTransform.localScale;
		SpriteEnemigo = gameObject.GetComponent<tk2dSprite>();
		// The restore color is plain white, not read from the sprite.
		ColorInicial = new Color(1.0f,1.0f,1.0f,1.0f);
	}
	IEnumerator ColorEnemy()
	{
		
		yield return new WaitForSeconds(0.039f);
		iTween.ScaleTo(gameObject, iTween.Hash("x",TamanyoInicial.x,"y",TamanyoInicial.y,"time", 0.04f,"easetype", "linear"));
		yield return new WaitForSeconds(0.04f);
		IsLanzallamas = false;
		SpriteEnemigo.color = ColorInicial;
	}
	IEnumerator MoverTexto(string TextoMesh)
	{
		// Awards score immediately, then waits 1 s and schedules destruction 0.2 s later. The dead
		// cannon therefore lingers about 1.2 s with no collider or renderer.
		ScriptScore.AcumularScore(Score,MyTransform.position);
		yield return new WaitForSeconds(1.0f);
		DestroyObject(gameObject,0.2f);
	}
	public void DecrementaSalud(int Damage, bool Boss)
	{
		Salud -= Damage;
		if (Salud>0) {
			AudioSource.PlayClipAtPoint(SoundEnemyHurt,transform.position);
		}
		if (Salud<=0) {

			DestroyObject(ScriptBarHealth.gameObject);
			ScriptBoss.ActivarMovimientoFinal();
			StartCoroutine(MoverTexto(Score.ToString()));

			ParticleSystem Clon = Instantiate(Explosion,MyTransform.position,Quaternion.identity) as ParticleSystem;
			Clon.Play();
			// The explosion clone removes itself after 0.8 s, independent of this object's
			// lifetime.
			DestroyObject(Clon.gameObject,0.8f);
			AudioSource.PlayClipAtPoint(SoundEnemyDie,MyTransform.position);
			// Removing the collider and hiding the renderer stop further contacts and display,
			// while the object stays alive long enough for MoverTexto to finish.
			Destroy(gameObject.collider);
			gameObject.renderer.enabled = false;
		}
		
	}
}
