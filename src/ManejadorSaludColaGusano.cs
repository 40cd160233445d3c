/*
 * Tracks the health of one worm-tail segment. Weapon hits hurt it only while Activo; an inactive
 * segment plays a metal clang instead. Flamethrower contact is throttled through the short red
 * flash coroutine. At zero health it awards score once, activates the next linked segment, spawns
 * a pooled explosion, removes its collider and hides its renderer. Player contact costs a heart
 * and plays the player and weapon animations, using references gathered when the segment becomes
 * visible.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludColaGusano : MonoBehaviour {
		public int Salud = 100;
		private int Danyo = 10;
	
		public int Score;
		private GameObject Dot;
		public DibujadorCorazones ScriptCorazones;
		private ArmasEstado Armas;
		private tk2dSprite SpriteEnemigo;
		public AudioClip SoundEnemyDie;
		public AudioClip ClipEnemyHurt;
	
		private Transform MyTransform;
		private Animation Anim;
		private Animation AnimArma;
		private bool IsLanzallamas;
		public ManejadorSaludColaGusano ScriptCola;
		public RandomizeColorColaGusano ScriptRandomColor;
		private int IndiceCola;
		private Color ColorInicial;
		public bool Activo;
		public AudioClip ClipHierro;
		private bool Golpe;
		private PoolDiamantes ScriptPool;
		private ScoreAcumuladoScript ScriptScore;
	
	
	private void Awake (){
		MyTransform = transform;
		ScriptPool =GameObject.Find("PoolDiamantes").GetComponent<PoolDiamantes>();
		ScriptScore =GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
	}
	
	/// <summary>
	/// Anim, AnimArma and SpriteEnemigo are only fetched here, so trigger handling relies on the
	/// segment having become visible first.
	/// </summary>
	private void OnBecameVisible(){
		enabled = true;
		AnimArma = GameObject.Find("ArmaDotMano").GetComponent<Animation>();
		Dot = GameObject.FindGameObjectWithTag("Player");
		Anim = Dot.GetComponent<Animation>();
		SpriteEnemigo = GetComponent<tk2dSprite>();
		// The starting color is captured so that the red hit flash can be undone.
		ColorInicial = SpriteEnemigo.color;
	}
	
	private void OnBecameInvisible(){
		DestroyObject(gameObject);	
	}
	
	/// <summary>
	/// Golpe is cleared every frame. It therefore only stops a second score award when several
	/// lethal hits land in the same frame.
	/// </summary>
	private void LateUpdate (){
		Golpe = false;
	}
	
	public void ActivarEnemigo (){
		Activo = true;
	}
	
	private void OnTriggerEnter (Collider collision){
		if (collision.gameObject.tag == "Player"){
			Anim.Play();
			AnimArma.Play();
			ScriptCorazones.QuitarCorazon(true);
		}
		if (collision.gameObject.tag == "ArmaDot" && Activo){		
			DecrementaSalud(Danyo,false);
			StartCoroutine(ColorEnemy());
			SpriteEnemigo.color = Color.red;
		}
		if (collision.gameObject.tag == "ArmaDot" && !Activo){	
			AudioSource.PlayClipAtPoint(ClipHierro,MyTransform.position);
		}
		if (collision.gameObject.tag == "BalaPelota"){
			DecrementaSalud(100,false);
		}
	}
	
	/// <summary>
	/// Restores the color 0.08 s after a hit and reopens the flamethrower gate. With the default
	/// Danyo of 10, steady flame contact deals 10 damage about every 0.08 s.
	/// </summary>
	IEnumerator ColorEnemy (){
		yield return new WaitForSeconds(.08f);
		SpriteEnemigo.color = ColorInicial;
		IsLanzallamas = false;
	}
	
	private void OnTriggerStay (Collider collision){
		if (collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas){
			IsLanzallamas = true;
			DecrementaSalud(Danyo,false);
			StartCoroutine(ColorEnemy());
			SpriteEnemigo.color = Color.red;
		}
	}
	
	/// <summary>
	/// Boss is not read. From Salud 100, ten weapon hits of 10 reach zero; a BalaPelota hit passes
	/// 100 and kills in one.
	/// </summary>
	public void DecrementaSalud (int Damage,bool Boss){
		Salud-=Damage;
		AudioSource.PlayClipAtPoint(ClipEnemyHurt,MyTransform.position);
		if (Salud <= 0){
			if(!Golpe){
				Golpe = true;
				ScriptScore.AcumularScore(Score,MyTransform.position);
			}
			// The next-segment link is optional; when it is set, that segment becomes Activo and
			// can be hurt by the weapon.
			if(ScriptCola){
				ActivarSiguienteCola();
			}	
			ScriptPool.CrearExplosion(MyTransform.position);		
			AudioSource.PlayClipAtPoint(SoundEnemyDie,MyTransform.position);
			Destroy(collider);
			renderer.enabled = false;
		}
		}
	
	private void ActivarSiguienteCola(){
		ScriptCola.ActivarEnemigo();
		ScriptRandomColor.ActivarRandom();
		IndiceCola++;
	}
}
