/*
 * Health handler for an enemy that looks up all its references in Awake and ignores weapon shots
 * until it has been on screen. Weapon hits tint it red and, unless IsHardy is set, pulse its
 * scale, and ColorEnemy restores both after about 0.079 s. At zero health it sends its score to
 * the shared accumulator, switches off a Grousho behaviour if flagged, plays an explosion from one
 * of two pools and hides itself. It destroys itself about 1.2 s later, or as soon as it leaves the
 * view.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludBibit : MonoBehaviour {
	
	public int Salud = 20;
	public int Score = 250;
	private GameObject Dot;
	protected DibujadorCorazones ScriptCorazones;
	private ArmasEstado Armas;
	private int Danyo = 10;
	private tk2dSprite SpriteEnemigo;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	private Transform MyTransform;
	
	float TiempoScore = 0;
	
	private Animation Anim;
	private Animation AnimArma;
	private bool IsEnabled = false;
	
	private bool IsLanzallamas = false;

	public bool IsGrousho = false;
	public bool IsHardy = false;
	
	private Color ColorInicial;
	private Vector3 TamanyoInicial;
	
	bool Golpe = false;
	
	PoolEnemigos ScriptPool;
	PoolDiamantes ScriptPoolDiamantes;
	ScoreAcumuladoScript ScriptScore;

    public bool IsDiamante = false;
	
	void  Awake ()
	{
		MyTransform = transform;
		AnimArma	= 	GameObject.Find("ArmaDotMano").GetComponent<Animation>();
		ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
		TamanyoInicial = MyTransform.localScale;
		
		Dot = GameObject.FindGameObjectWithTag("Player");
        Anim	=	Dot.GetComponent<Animation>();
		SpriteEnemigo = gameObject.GetComponent<tk2dSprite>();
		ColorInicial = SpriteEnemigo.color;

        // IsDiamante is read in Awake, so it must be set before the object wakes. Only the
        // matching pool is looked up, and the other field stays null.
        if (!IsDiamante)
        {
		    ScriptPool = GameObject.Find("PoolMuerteEnemigo").GetComponent<PoolEnemigos>();
        }
        else
        {
            ScriptPoolDiamantes = GameObject.Find("PoolDiamantes").GetComponent<PoolDiamantes>();
        }

		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
	}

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
			if (IsHardy == false)
			{
				// ScaleTo targets an absolute size 0.3 above the Awake scale, so repeated hits do
				// not grow the enemy any further.
				iTween.ScaleTo(gameObject, iTween.Hash("x", TamanyoInicial.x + 0.3f, "y", TamanyoInicial.y + 0.3f, "time", 0.039f, "easetype", "linear"));
			}
            if (SpriteEnemigo)
            {
                SpriteEnemigo.color = newCol;
            }
			
			StartCoroutine(ColorEnemy());
			DecrementaSalud(Danyo, false);
		}
		
		// Flamethrower damage is handled here only on trigger entry and, unlike weapon hits, is
		// not gated by IsEnabled. IsLanzallamas blocks another entry until ColorEnemy clears it.
		if ((collision.gameObject.tag == "Lanzallamas") && (IsLanzallamas == false))
		{   
			IsLanzallamas = true;
		    StartCoroutine(ColorEnemy());
	        DecrementaSalud(Danyo, false);
		}
		
		
		
		
		//Bala de una TNT
		if (collision.gameObject.tag == "BalaPelota")
		{
			DecrementaSalud(100, false);
		}
		
	}
	
	void  OnBecameVisible ()
	{
		IsEnabled = true;
		
	    GetComponent<ExplosionRevivir>().EnPantalla = true;
	}
	
	/// <summary>
	/// Leaving the camera view destroys the enemy at once, even while its death coroutine is still
	/// waiting.
	/// </summary>
	void  OnBecameInvisible ()
	{
	    DestroyObject(gameObject);
	}
	
	IEnumerator ColorEnemy ()
	{
		yield return new WaitForSeconds(0.039f);
		
		if (IsHardy == false)
		{
			iTween.ScaleTo(gameObject, iTween.Hash("x", TamanyoInicial.x, "y", TamanyoInicial.y, "time", 0.04f, "easetype", "linear"));
		}
		
		yield return new WaitForSeconds(0.04f);
	    SpriteEnemigo.color = ColorInicial;
	    IsLanzallamas = false;
	}

    IEnumerator MoverTexto()
    {
        ScriptScore.AcumularScore(Score, MyTransform.position);

        yield return new WaitForSeconds(1);
        TerminarBibit();
    }
	
	void  TerminarBibit ()
	{
	    DestroyObject(gameObject, 0.2f);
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
            // Golpe is cleared in LateUpdate, which keeps MoverTexto to one start per frame.
            if (!Golpe)
            {
                Golpe = true;
                StartCoroutine(MoverTexto());
            }
			
			// Grousho is only looked up when IsGrousho is set.
			if (IsGrousho == true)
			{
				GetComponent<Grousho>().Activo = false;
			}
			
			if (!IsDiamante)
			{
			    ScriptPool.CrearExplosion(MyTransform.position);
			}
			else
			{
			    ScriptPoolDiamantes.CrearExplosion(MyTransform.position);
			}
			
			AudioSource.PlayClipAtPoint(SoundEnemyDie, MyTransform.position);
			
			Destroy (gameObject.collider);
			gameObject.renderer.enabled = false;
			
			
			
		}
	}
	
}
