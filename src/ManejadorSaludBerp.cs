/*
 * Health handler for an enemy that only becomes active once a camera sees it. OnBecameVisible
 * caches the player and weapon animations, sprite colour and scale, and turns on IsEnabled, which
 * gates weapon and flamethrower damage. Weapon hits pulse the scale and tint the sprite, and
 * ColorEnemy restores both. At zero health it hands the score to the shared accumulator, fires a
 * pooled explosion, hides the enemy and may drop an item. Leaving the view destroys it.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludBerp : MonoBehaviour {
	
	public int Salud = 20;
	public int Score = 250;
	private GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	private ArmasEstado Armas;
	private int Danyo = 10;
	private tk2dSprite SpriteEnemigo;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	private Transform MyTransform;
	
	float TiempoScore = 0;
	
	private Animation Anim;
	private Animation AnimArma;
	private Vector3 TamanyoInicial;
	private bool IsEnabled = false;
	private bool IsLanzallamas = false;
	
	public tk2dSprite SpriteCorona;
	public GameObject PrefabItem;
	private Color ColorInicial;
	
	public bool IsCorona = false;
	
	bool Golpe = false;
	
	PoolEnemigos ScriptPool;
	ScoreAcumuladoScript ScriptScore;
	
	void Awake ()
	{
		ScriptPool = GameObject.Find("PoolMuerteEnemigo").GetComponent<PoolEnemigos>();
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		MyTransform = transform;
	}

    /// <summary>
    /// Golpe is cleared every frame, so at most one MoverTexto starts per frame even if several
    /// hits land before the collider removal takes effect.
    /// </summary>
    void LateUpdate()
    {
        Golpe = false;
    }
	
	void  OnTriggerEnter ( Collider collision  )
	{
		if (collision.gameObject.tag == "Player")
		{
			Anim.Play();
			AnimArma.Play();
            ScriptCorazones.QuitarCorazon(true);
		}
		
		
		if (collision.gameObject.tag == "ArmaDot" && IsEnabled == true)
		{
			Color newCol = new Color(222f / 255f, 0f / 255f, 0f / 255f, 1);
			
			//Pulsar si dispara
		    iTween.ScaleAdd(gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 0.039f, "easetype", "linear"));
            if (SpriteEnemigo)
            {
                SpriteEnemigo.color = newCol;
            }
			
			StartCoroutine(ColorEnemy());
			
			DecrementaSalud(Danyo, false);
		}
		
		if (collision.gameObject.tag == "BalaPelota")
		{
			// 100 damage takes the default 20 health to -80, killing in one hit.
			DecrementaSalud(100, false);
		}
		
	}
	
	void OnTriggerStay ( Collider collision  )
	{
		// IsLanzallamas stays true until ColorEnemy finishes, about 0.079 s later, so continuous
		// flamethrower contact deals Danyo once per flash cycle rather than on every physics step.
		if ((collision.gameObject.tag == "Lanzallamas") && (IsLanzallamas == false) && (IsEnabled == true))
		{
			IsLanzallamas = true;
			
		    StartCoroutine(ColorEnemy());
	        DecrementaSalud(Danyo, false);
		}
	}
	
	void  OnBecameVisible ()
	{
	    GetComponent<ExplosionRevivir>().EnPantalla = true;
		enabled = true;
		
		IsEnabled = true;
		// Anim and AnimArma are assigned only here, so the Player branch of OnTriggerEnter relies
		// on this having run first.
		AnimArma	= 	GameObject.Find("ArmaDotMano").GetComponent<Animation>();
	
		MyTransform = transform;
		Dot = GameObject.FindGameObjectWithTag("Player");
        Anim	=	Dot.GetComponent<Animation>();
        SpriteEnemigo= gameObject.GetComponent<tk2dSprite>();
		ColorInicial = SpriteEnemigo.color;
		
		TamanyoInicial = MyTransform.transform.localScale;
	}
	
	void  OnBecameInvisible ()
	{
	    DestroyObject(gameObject);
	}
	
	IEnumerator ColorEnemy ()
	{
		yield return new WaitForSeconds(0.039f);
		iTween.ScaleTo(gameObject, iTween.Hash("x", TamanyoInicial.x, "y", TamanyoInicial.y, "time", 0.04f, "easetype", "linear"));
		yield return new WaitForSeconds(0.04f);
	    SpriteEnemigo.color = ColorInicial;
		IsLanzallamas = false;
	}

    IEnumerator MoverTexto()
    {
        ScriptScore.AcumularScore(Score, MyTransform.position);

        yield return new WaitForSeconds(1);
        TerminarFloaBit();
    }
	
	void  TerminarFloaBit ()
	{
	    DestroyObject(gameObject);
	}
	
	public void DecrementaSalud ( int Damage ,   bool Boss  )
	{
		Salud-=Damage;
		if (Salud > 0)
		{
		    AudioSource.PlayClipAtPoint(SoundEnemyHurt, transform.position);
		}
		if (Salud <= 0)
		{
			
		    Destroy(GetComponent<BerpTween>());

            // Only the score step is guarded. The explosion, sound and crown steps run on each
            // call that finds Salud at or below zero.
            if (!Golpe)
            {
                Golpe = true;
                StartCoroutine(MoverTexto());
            }
			
			ScriptPool.CrearExplosion(MyTransform.position);
			
			AudioSource.PlayClipAtPoint(SoundEnemyDie, MyTransform.position);
			
			Destroy (gameObject.collider);
			gameObject.renderer.enabled = false;
			
			//Sacar Corona
			if (IsCorona)
			{
			    DestroyObject(SpriteCorona.gameObject);
			    Instantiate(PrefabItem, MyTransform.position, Camera.mainCamera.transform.rotation);
			}
			
			
		}
	}
	
}
