/*
 * When this trigger meets a Suelo-tagged collider, the player's vertical movement is zeroed so it
 * stops moving up or down.
 */
using UnityEngine;

public class TriggerTecho : MonoBehaviour {
	
	GameObject Dot;
	
	void Awake () { 
		Dot = GameObject.FindGameObjectWithTag("Player");	
	}
	
	void OnTriggerEnter(Collider Hit)
	{
		if(Hit.tag == "Suelo")
		{
			Dot.GetComponent<ControlDotIphone>().MoverDireccion.y = 0;
		}
	}
}
