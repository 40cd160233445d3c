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
			ControlDotIphone _ScriptControl = Dot.GetComponent<ControlDotIphone>();
			// Zeroes vertical movement whenever this trigger touches a Suelo-tagged collider.
			_ScriptControl.MoverDireccion.y = 0;
		}
	}
}
