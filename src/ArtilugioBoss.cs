/*
 * A boss-fight device fires projectiles toward the player, flashes when hit and breaks at zero
 * health. When it becomes visible, OnBecameVisible caches its transform, scale and sprite.
 * ComenzarComportamiento then waits Delay seconds, shows the boss health bar and schedules
 * DispararProyectil every 5 s. Hits from objects tagged ArmaDot pass through OnTriggerEnter to
 * DecrementaSalud. At zero health that method notifies BossWorld3Final once and awards score
 * through MoverTexto, which destroys the object one second later.
 */
using UnityEngine;
using System.Collections;

public class ArtilugioBoss : MonoBehaviour {
	Transform MyTransform;
	
	
	tk2dSprite SpriteEnemigo;
	Vector3 TamanyoInicial;
	public float Delay;
	public int Salud=20;
	int Danyo=10;
	public int Score=250;
	protected bool Bala=true;
	DisparoSelectivoIphone ScriptDisparo;
	public ParticleSystem Explosion;

	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	Color ColorInicial;
	GameObject ObjetoScore;
	public Transform PosicionDot;
	public float proyectilevelocity;
	public GameObject Proyectil;
	public BossWorld3Final ScriptBoss;
	public AudioClip ClipDisparoArtefacto;
	public bool IsActivo;
	public HealthBarBoss ScriptHealth;
	
	public GameObject BrilloArtilugio;
	ScoreAcumuladoScript ScriptScore;
	PoolDiamantes ScriptPool;
	
	public bool Locked;
	
	
	void Awake(){
		ScriptPool=GameObject.Find("PoolDiamantes").GetComponent<PoolDiamantes>();
		ScriptScore=GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		// Projectile speed depends on the platform: 10 on iPad and iPad Retina, 15 everywhere
		// else.
		if(Platforms.platform==Platform.iPad || Platforms.platform==Platform.iPadRetina ){
			proyectilevelocity=10;
		}else{
			proyectilevelocity=15;
		}
	}
	
	void OnBecameVisible() {
			MyTransform = transform;				
			TamanyoInicial=MyTransform.transform.localScale;
			SpriteEnemigo=GetComponent<tk2dSprite>();
			// The colour to restore is fixed at opaque white rather than read from the sprite, so
			// ColorEnemy always resets the tint to white.
			ColorInicial=new Color(1f,1f,1f,1f);
			StartCoroutine(ComenzarComportamiento(Delay));
		}
		
	IEnumerator ComenzarComportamiento(float TiempoDelay){
			yield return new WaitForSeconds(TiempoDelay);
			if(!ScriptHealth.gameObject.active){
				ScriptHealth.gameObject.SetActiveRecursively(true);
			}
			// Until the delay has passed, IsActivo stays false and OnTriggerEnter ignores hits.
			IsActivo=true;
			// A later sight starts this again, so the earlier schedule is replaced rather than doubled.
			CancelInvoke("DispararProyectil");
			InvokeRepeating("DispararProyectil", 0.5f, 5f);
		}	
	
	public void CancelarProyectil(){
			CancelInvoke("DispararProyectil");
		}	
		
	/// <summary>
	/// This adds a schedule without removing one, so it is meant to follow CancelarProyectil.
	/// </summary>
	public void ReactivarProyectil(){
			InvokeRepeating("DispararProyectil", 0.5f, 5f);
		}	
		
	
	
	void DispararProyectil(){
				// Locked skips this shot only; the repeating schedule keeps running.
				if(!Locked){
				Vector3 Dirección=MyTransform.position - PosicionDot.position;
				//disparo desde el canyon hacia el jugador.
				GameObject ProyectilInstanciado=(GameObject)Instantiate(Proyectil, MyTransform.position, Camera.main.transform.rotation);
				AudioSource.PlayClipAtPoint(ClipDisparoArtefacto,MyTransform.position);
				// The x speed is a constant leftward push, and the y speed is the player's height
				// minus this object's. For example, with the device at y 4 and the player at y 1,
				// the projectile moves at -3 on y.
				ProyectilInstanciado.rigidbody.velocity=new Vector2(-proyectilevelocity,-Dirección.y);
				Destroy(ProyectilInstanciado,2);
				}
		
		}	
		
	void OnTriggerEnter(Collider collider){
			
			if((collider.gameObject.tag=="ArmaDot") && IsActivo){
			Color Colormenor=new Color(0.8666667f, 0.000000f, 0.000000f, 1f);
			// The sprite grows by 0.2 over 0.039 s and turns red; ColorEnemy then scales it back
			// to TamanyoInicial and restores the colour.
			iTween.ScaleAdd(gameObject, iTween.Hash("x", 0.2f, "y", 0.2f,"time", 0.039f,"easetype", "linear"));
			if(SpriteEnemigo){
				SpriteEnemigo.color=Colormenor;
			}
			StartCoroutine(ColorEnemy());
			
					
			ScriptHealth.ChangeHealthBoss();
	
			// Danyo is 10, so with the default Salud of 20 the second hit destroys the device.
			DecrementaSalud(Danyo,false);
			}
		}
		
	IEnumerator ColorEnemy(){
			yield return new WaitForSeconds(0.039f);
			iTween.ScaleTo(gameObject, iTween.Hash("x", TamanyoInicial.x, "y", TamanyoInicial.y,"time", 0.04f,"easetype", "linear"));
			yield return new WaitForSeconds(0.04f);
			SpriteEnemigo.color=ColorInicial;
		}
		
	public void DecrementaSalud(int Damage,bool Boss){
			Salud-=Damage;
			if(Salud>0){
				AudioSource.PlayClipAtPoint(SoundEnemyHurt, transform.position);
			}
			
			if(Salud <=0){
				Destroy (BrilloArtilugio);
				StartCoroutine(MoverTexto(Score.ToString()));
				ScriptPool.CrearExplosion(MyTransform.position);
				AudioSource.PlayClipAtPoint(SoundEnemyDie, MyTransform.position);
				CancelInvoke("DispararProyectil");
				// Bala makes sure DesactivarArtilugio reaches the boss only once.
				if(Bala){
					ScriptBoss.DesactivarArtilugio();
					Bala=false;
				}
				
				// Removing the collider stops further trigger hits, and the object stays hidden
				// until MoverTexto destroys it.
				Destroy(gameObject.collider);
				gameObject.renderer.enabled=false;
				
			
			
		}
	}


/// <summary>
/// Awards Score at the device's position, then destroys the whole object after one second.
/// </summary>
IEnumerator MoverTexto (string TextoMesh){
		ScriptScore.AcumularScore(Score,MyTransform.position);
			yield return new WaitForSeconds(1);
			Destroy(gameObject);
	}

}
