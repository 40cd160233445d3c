/*
 * Calls Dead on the heart display when a Player-tagged collider enters.
 */
using UnityEngine;

public class CuboFinalBoss : MonoBehaviour {
	

	public DibujadorCorazones ScriptDibujador;

	void OnTriggerEnter(Collider collision){
		
		
		if(collision.gameObject.tag == "Player"){			
			ScriptDibujador.Dead();
		}

	}

}
