/*
 * Health handler for a basic enemy with no hit flash or hurt sound. It looks up all references in
 * Awake, calls QuitarCorazon on player contact, and takes 10 per weapon hit or flamethrower
 * contact and 100 per TNT bullet. At zero health it adds Score to the shared accumulator, plays a
 * pooled explosion, removes its collider and hides itself, then destroys itself about 1.2 s later.
 */
using UnityEngine;
using System.Collections;

public class ManejadorSaludBit : MonoBehaviour {
	
	/// <summary>
	/// With Salud 100 and Danyo 10, ten weapon hits or one TNT bullet bring health to zero.
	/// </summary>
	public int Salud = 100;
	public int Score;
	private int Danyo = 10;
	protected DibujadorCorazones ScriptCorazones;
	private ArmasEstado Armas;
    public AudioClip SoundEnemyDie;
	protected ManejadorNiveles Niveles;
	private Transform MyTransform;

    bool Golpe = false;
	
	protected Animation Anim;
	protected Animation AnimArma;
	
	PoolEnemigos ScriptPool;
	ScoreAcumuladoScript ScriptScore;
	
	bool IsLanzallamas = false;

    void Awake()
    {
        ScriptPool = GameObject.Find("PoolMuerteEnemigo").GetComponent<PoolEnemigos>();
        ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		enabled = true;
		
		ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
		MyTransform = transform;
		Niveles = GameObject.Find("ManejadorNiveles").GetComponent<ManejadorNiveles>();
		Anim	=	GameObject.FindGameObjectWithTag("Player").animation;
        AnimArma = GameObject.Find("ArmaDotMano").animation;
    }

    void LateUpdate () {
		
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
		
		if (collision.gameObject.tag == "ArmaDot")
		{
	        //Dot Danya al bicho
	        DecrementaSalud(Danyo, false);
		}
		
		
		//Bala de una TNT
		if (collision.gameObject.tag == "BalaPelota")
		{
			DecrementaSalud(100, false);
		}
	}
	
	void  OnTriggerStay ( Collider collision  )
	{
		if (collision.gameObject.tag == "Lanzallamas" && IsLanzallamas == false)
		{   
			IsLanzallamas = true;
			
			DecrementaSalud(Danyo, false);
		}
	}
	
	void  OnBecameVisible ()
	{
	    GetComponent<ExplosionRevivir>().EnPantalla = true;
	}
	
	void  OnBecameInvisible ()
	{
		Destroy(gameObject);
	}
	
	IEnumerator MoverTexto ()
	{
        ScriptScore.AcumularScore(Score, MyTransform.position);

        yield return new WaitForSeconds(1);
        TerminarBit();
	}
	
	void  TerminarBit ()
	{
	    DestroyObject(gameObject, 0.2f);
	}
	
	public void DecrementaSalud ( int Damage ,   bool Boss  )
	{
		Salud -= Damage;
		if (Salud <= 0)
		{
            if (!Golpe)
            {
                Golpe = true;
                StartCoroutine(MoverTexto());
            }

            ScriptPool.CrearExplosion(MyTransform.position);
            AudioSource.PlayClipAtPoint(SoundEnemyDie, MyTransform.position);
			
			Destroy (collider);
			gameObject.renderer.enabled = false;
		}
		// The flag is cleared at the end of every call, including the one made from OnTriggerStay,
		// so the flamethrower guard is already released before the next stay callback.
		IsLanzallamas = false;
	}
	
}
