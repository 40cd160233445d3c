/*
 * Door hazard whose player contact calls Dead instead of QuitarCorazon. Weapon or flamethrower
 * hits only play a clip, and it destroys itself once it leaves the camera view.
 */
using UnityEngine;

public class ManejadorPuerta : MonoBehaviour {
	
	private GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	private Transform MyTransform;
	
	private Animation Anim;
	private Animation AnimArma;
	public AudioClip ClipArmaRayo;
	
	/// <summary>
	/// The transform is cached in Awake so it is ready before any trigger callback uses it.
	/// </summary>
	void Awake ()
	{
		MyTransform =  transform;
	}
	
	void  Start ()
	{
	    AnimArma	= 	GameObject.Find("ArmaDotMano").GetComponent<Animation>();
		
		
		
		Dot = GameObject.FindGameObjectWithTag("Player");
        Anim	=	Dot.GetComponent<Animation>();
	}
	
	void  OnTriggerEnter ( Collider collision  )
	{
		if (collision.gameObject.tag == "Player")
		{
			Anim.Play();
			AnimArma.Play();
            ScriptCorazones.Dead();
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
