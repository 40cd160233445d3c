/*
 * Drives a moving enemy that slides right, and on player contact plays the player, weapon and
 * jetpack animations and calls QuitarCorazon. Each weapon hit tints it red, throws a new
 * projectile whose BerpTween height grows with every throw, and deals Danyo. At zero health it
 * adds its score to the running total, shows a rising score label, spawns an explosion and hides
 * itself, then destroys itself about one second later when the label coroutine ends.
 */
using UnityEngine;
using System.Collections;

public class ManejadorLanzadorStardust : MonoBehaviour {
	
	public int Salud = 20;
	public int Score = 250;
	public ParticleSystem Explosion;
	private GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	private ArmasEstado Armas;
	private int Danyo = 10;
	private tk2dAnimatedSprite SpriteEnemigo;
	public AudioClip SoundEnemyDie;
	public AudioClip SoundEnemyHurt;
	public ManejadorNiveles Niveles;
	private Transform MyTransform;
	
	float TiempoScore = 0;
	public tk2dTextMesh TextoScore;
	tk2dTextMesh TextScore;
	GameObject ObjetoScore;
	
	private Animation Anim;
	private Animation AnimJetPack;
	private Animation AnimArma;
	private int AlturaAuxiliar;
	
	private BerpTween ScriptBerp;
	public GameObject StardustLanzar;
	
	void  Start ()
	{
		AlturaAuxiliar = 2;
		
		AnimArma	= 	GameObject.Find("ArmaDotMano").GetComponent<Animation>();
		AnimJetPack	= 	GameObject.Find("JetPack").GetComponent<Animation>();
		
		
		MyTransform =  transform;
		Dot = GameObject.FindGameObjectWithTag("Player");
        Anim	=	Dot.GetComponent<Animation>();
        SpriteEnemigo = gameObject.GetComponent<tk2dAnimatedSprite>();
	}
	
	
	void  Update ()
	{
		// Moves 5 units per second along local x, but only while the component is enabled, which
		// the visibility callbacks switch on and off.
		MyTransform.Translate(new Vector2(5f, 0) * Time.deltaTime);	
	}
	
	void  OnTriggerEnter ( Collider collision  )
	{
		if (collision.gameObject.tag == "Player")
		{
			Anim.Play();
			AnimArma.Play();
			AnimJetPack.Play();
            ScriptCorazones.QuitarCorazon(true);
		}
		
		
		if (collision.gameObject.tag == "ArmaDot")
		{
            Color newCol = new Color(222f / 255f, 0f / 255f, 0f / 255f, 1);
            if (SpriteEnemigo)
            {
                SpriteEnemigo.color = newCol;
            }
			
			StartCoroutine(ColorEnemy());
			LanzaBola();
			
			DecrementaSalud(Danyo, false);
			
			
			DestroyObject(collision.gameObject);
		}
		
	}
	
	void  LanzaBola ()
	{
		// The clone spawns at this enemy's position. AlturaAuxiliar is added to its Altura before
		// its BerpTween is enabled, then raised by 2, so the first throw gets +2, the second +4
		// and the third +6.
		GameObject StardustLanzado = Instantiate(StardustLanzar, new Vector2(MyTransform.position.x, MyTransform.position.y), Camera.mainCamera.transform.rotation) as GameObject;
		ScriptBerp = StardustLanzado.GetComponent<BerpTween>();
		ScriptBerp.Altura+=AlturaAuxiliar;
		AlturaAuxiliar+=2;
		ScriptBerp.enabled = true;
	}
	
	void  OnTriggerStay ( Collider collision  )
	{
		if (collision.gameObject.tag == "Lanzallamas")
		{   
			StartCoroutine(ColorEnemy());
	        DecrementaSalud(Danyo, false);
		}
	}
	
	void  OnBecameVisible ()
	{
		enabled = true;
	}
	
	void  OnBecameInvisible ()
	{
		enabled = false;
	}
	
	IEnumerator ColorEnemy ()
	{
		yield return new WaitForSeconds(0.079f);
	    SpriteEnemigo.color = Color.white;
	}
	
	IEnumerator MoverTexto ( string TextoMesh  )
	{
	    // The label appears 1.3 units left of the enemy and rises 6 units over 0.9 s. The 1 s wait
	    // lets that move finish before both the label and the enemy are destroyed.
	    ObjetoScore = Instantiate(TextoScore.gameObject,
		                                new Vector2(MyTransform.position.x - 1.3f, MyTransform.position.y),
		                                Camera.mainCamera.transform.rotation) as GameObject;
		
		
		TextScore = ObjetoScore.GetComponent<tk2dTextMesh>();
		TextScore.text = TextoMesh;
        TextScore.renderer.enabled = true;
        TextScore.Commit();
		
		
        //Mover el Objeto
        iTween.MoveAdd(ObjetoScore, iTween.Hash("y", 6,
		                                          "time", 0.9f,
		                                          "easetype", "linear", "islocal", true));

        yield return new WaitForSeconds(1);
	    TerminarFloaBit();
	}
	
	void  TerminarFloaBit ()
	{
	    DestroyObject(ObjetoScore);
	    DestroyObject(gameObject);
	}
	
	public void DecrementaSalud ( int Damage ,   bool Boss  )
	{
		// With the defaults of Salud 20 and Danyo 10, the first hit leaves 10 and plays the hurt
		// sound, and the second leaves 0 and runs the death block.
		Salud-=Damage;
		if (Salud > 0)
		{
		    AudioSource.PlayClipAtPoint(SoundEnemyHurt, transform.position);
		}
		// Only the hit that takes health to zero runs the death steps and starts the score label.
		if (Salud <= 0 && Salud + Damage > 0)
		{
		    Destroy(GetComponent<FloatBit>());
            StartCoroutine(MoverTexto(Score.ToString()));
		    // ScoreAcumulado is raised by Score first, and the new total, not just Score, is
		    // passed to SubirPuntuacion.
		    Niveles.SubirPuntuacion(GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>().ScoreAcumulado += Score);
            ParticleSystem ClonExplosion = Instantiate(Explosion, MyTransform.position - new Vector3(0, 0, 0), Quaternion.identity) as ParticleSystem;
		    ClonExplosion.Play();
			
			AudioSource.PlayClipAtPoint(SoundEnemyDie, MyTransform.position);
			
			Destroy (gameObject.collider);
		    gameObject.renderer.enabled = false;
		}
	}
	
}
