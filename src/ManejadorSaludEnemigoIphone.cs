/*
 * Handles health for an enemy or a meteorite sprite, chosen by IsMeteorito, that can leave a
 * reward behind. A player touch removes a heart. Weapon hits tint red for 0.079 s and subtract
 * ten, flame contacts subtract ten once per tint cycle, and ball-bullet hits subtract 100. At zero
 * health it hides an optional crown, awards score, spawns a pooled explosion and, unless Boss is
 * set, plays the death sound. It then spawns the reward chosen by Regalo and hides itself until
 * MoverTexto destroys it a second later.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludEnemigoIphone : MonoBehaviour {

	GameObject Dot;
	public DibujadorCorazones ScriptCorazones;

	ArmasEstado Armas;
	tk2dSprite SpriteEnemigo;
	tk2dSprite SpriteMeteorito;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	public GameObject Stardust;
	public GameObject EnemigoInstanciado;
	/// <summary>
	/// Picks what DecrementaSalud spawns on death: nothing, the Stardust prefab or
	/// EnemigoInstanciado.
	/// </summary>
	public InstanciarRegalo Regalo;
	public GameObject PrefabContacto;
	Transform MyTransform;
	public bool IsMeteorito;
	PoolEnemigos ScriptPool;
	ScoreAcumuladoScript ScriptScore;
	Animation Anim;
	Animation AnimArma;
	public tk2dSprite CoronaBit;

	Color ColorInicial;

	/// <summary>
	/// With Danyo 10 this default takes ten weapon or flame hits, or one BalaPelota hit of 100.
	/// </summary>
	public int Salud = 100;
	/// <summary>
	/// Has no default, so the score awarded is 0 unless the instance sets it.
	/// </summary>
	public int Score;
	int Danyo = 10;
	bool IsLanzallamas;
	bool Golpe;
	bool IsEnabled;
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
	IEnumerator MoverTexto()
	{
		ScriptScore.AcumularScore(Score,MyTransform.position);
		yield return new WaitForSeconds(1.0f);
		Terminar();
	}
	void Terminar()
	{
		Destroy(gameObject);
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
			if(SpriteMeteorito){
				SpriteMeteorito.color = ManoRoja;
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
		if(collision.gameObject.tag == "Lanzallamas" && !IsLanzallamas){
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
		Dot = GameObject.FindGameObjectWithTag("Player");
		Anim = Dot.GetComponent<Animation>();
		// Only one of the two sprite fields is filled, and ColorEnemy reads the same flag to
		// restore the right one.
		if(IsMeteorito){
			SpriteMeteorito = GetComponent<tk2dSprite>();
			ColorInicial = SpriteMeteorito.color;
		}else{
			SpriteEnemigo = GetComponent<tk2dSprite>();
			ColorInicial = SpriteEnemigo.color;
		}
	}
	void OnBecameInvisible() 
	{
		// Only the component is disabled, so the object survives off-screen. LateUpdate stops
		// while it is disabled, so Golpe is not cleared during that time.
		this.enabled = false;
	}
	IEnumerator ColorEnemy()
	{
		
		// There is no scale tween here; one 0.079 s wait equals the two waits the other handlers
		// use.
		yield return new WaitForSeconds(0.079f);
		if(IsMeteorito){
			if(SpriteMeteorito){
				SpriteMeteorito.color = ColorInicial;
			}
		}else{
			if(SpriteEnemigo){
				SpriteEnemigo.color = ColorInicial;
			}
		}
		IsLanzallamas = false;
	}
	void AnimarScore(string TextoMesh)
	{
		
	}
	public enum InstanciarRegalo
	{
		Nada,
		Stardust,
		Enemigo}
	;
	public void DecrementaSalud(int Damage, bool Boss)
	{
		Salud -= Damage;
		if (Salud>0) {
			
			AudioSource.PlayClipAtPoint(SoundEnemyHurt,transform.position);
		}
		if (Salud<=0) {
			// The crown is only hidden through its renderer, not destroyed.
			if(CoronaBit){
				CoronaBit.renderer.enabled = false;
			}
			if(!Golpe){
				Golpe = true;
				StartCoroutine(MoverTexto());
			}
			ScriptPool.CrearExplosion(MyTransform.position);
			// Passing true for Boss suppresses the death sound; every call in this class passes
			// false.
			if(!Boss){
				AudioSource.PlayClipAtPoint(SoundEnemyDie,MyTransform.position);
			}


			if(Regalo == InstanciarRegalo.Stardust){

                // The reward spawns at the enemy's position with the main camera's rotation.
                Instantiate(Stardust, MyTransform.position, Camera.mainCamera.transform.rotation);
			}else if(Regalo == InstanciarRegalo.Enemigo){
				Instantiate(EnemigoInstanciado,MyTransform.position,Camera.mainCamera.transform.rotation);
			}
			// Hiding instead of destroying keeps MoverTexto running until Terminar removes the
			// object.
			Destroy(gameObject.collider);
			gameObject.renderer.enabled = false;
		}
		
	}
}
