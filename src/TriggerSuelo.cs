/*
 * Tracks whether the player stands on colliders tagged Suelo and passes each change to the
 * player's CambiarGround. Landing also stops the jetpack particles. Enter and exit set the state;
 * stay re-asserts it only once after FinEscena is raised, as PrepararFinal does at the level end,
 * because no new enter event fires while contact continues.
 */
using UnityEngine;

public class TriggerSuelo : MonoBehaviour {
	
	ControlDotIphone Dot;
	
	public int ActivarSuelo;
	
	ParticleSystem JetPack;
	public bool SueloActivo = false;
	public bool FinEscena = false;
	
	// Use this for initialization
	void Start () {
		Dot = GameObject.FindGameObjectWithTag("Player").GetComponent<ControlDotIphone>();
		//Pillamos las partículas del Jetpack para que cuando pille un suelo que se desactive
		JetPack = GameObject.Find("JetPackAnim").GetComponent<ParticleSystem>();
	}
	
	void OnTriggerEnter(Collider Hit)
	{
		if(Hit.tag == "Suelo")
		{
			Dot.CambiarGround(true);
			// Counts landings; nothing shown here decrements it.
			ActivarSuelo+=1;
			JetPack.enableEmission = false;
			SueloActivo = true;
		}
	}

	void OnTriggerStay(Collider Hit)
	{
		if(Hit.tag == "Suelo")
		{
			
			if(FinEscena)
			{
				Dot.CambiarGround(true);
				FinEscena=false;
				SueloActivo = true;
			}
			
			
		}
	}
	void OnTriggerExit(Collider Hit)
	{
		if(Hit.tag == "Suelo")
		{
			Dot.CambiarGround(false);
			SueloActivo = false;
		}
	}
}
