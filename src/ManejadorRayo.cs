/*
 * Beam hazard that plays the player animations and calls QuitarCorazon on player contact, and
 * plays a clip when the weapon or flamethrower touches it. It is destroyed when it goes off screen
 * or on the second DesactivarRayo call.
 */
using UnityEngine;

public class ManejadorRayo : MonoBehaviour {
	
	private GameObject Dot;
	protected DibujadorCorazones ScriptCorazones;
	private Transform MyTransform;
	
	private Animation Anim;
	private Animation AnimArma;
	
	public AudioClip ClipArmaRayo;
	
	private int IndiceRayo;
	
	void Awake ()
	{
		MyTransform =  transform;
		ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
	}
	
	void  Start ()
	{
		AnimArma	= 	GameObject.Find("ArmaDotMano").GetComponent<Animation>();
		
		
		Dot = GameObject.FindGameObjectWithTag("Player");
        Anim	=	Dot.GetComponent<Animation>();
	}
	
	
	/// <summary>
	/// Counts calls and destroys the object on the second one, so two separate deactivation
	/// requests are needed before the beam goes away.
	/// </summary>
	public void DesactivarRayo ()
	{
	    IndiceRayo++;
		if (IndiceRayo == 2)
		{
            DestroyObject(gameObject);
		}
	}
	
	void  OnTriggerEnter ( Collider collision  )
	{
		if (collision.gameObject.tag == "Player")
		{
			Anim.Play();
			AnimArma.Play();
            ScriptCorazones.QuitarCorazon(true);
		}
		
		if (collision.gameObject.tag == "ArmaDot" ||
			collision.gameObject.tag == "Lanzallamas")
		{
		    AudioSource.PlayClipAtPoint(ClipArmaRayo, MyTransform.position);
		}
	}
	
	void  OnBecameVisible ()
	{
		enabled = true;
	}
	
	void  OnBecameInvisible ()
	{
		DestroyObject(gameObject);
	}
}
