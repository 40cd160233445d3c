/*
 * Hazard that, when the player enters its trigger, plays the player and hand-weapon animations,
 * plays a hurt clip at its position and calls QuitarCorazon.
 */
using UnityEngine;

public class ManejadorLaser : MonoBehaviour {
	
	private Animation Anim;
	private Animation AnimArma;
	private GameObject Dot;
	public DibujadorCorazones ScriptCorazones;
	public AudioClip HurtDot;
	
	void  Start ()
	{
		AnimArma	= 	GameObject.Find("ArmaDotMano").GetComponent<Animation>();
		
		
		Dot = GameObject.FindGameObjectWithTag("Player");
        Anim	=	Dot.GetComponent<Animation>();
	}
	
	void  Update ()
	{
		
	}
	
	void  OnTriggerEnter ( Collider collision  )
	{
		if (collision.gameObject.tag == "Player")
		{
			Anim.Play();
			AnimArma.Play();
			
			AudioSource.PlayClipAtPoint(HurtDot, transform.position);
            ScriptCorazones.QuitarCorazon(true);
		}
	}
	
}
