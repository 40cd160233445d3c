/*
 * Logs a debug message when a collider tagged MainCamera enters this trigger.
 */
using UnityEngine;

public class TriggerIntroFinal : MonoBehaviour {
    
	public ManagerCameraIntro ScriptCamaraIntro;
	
    void Start()
	{	
	}
	
	void OnTriggerEnter(Collider Hit)
	{
		if(Hit.tag == "MainCamera")
		{
			Debug.Log("Aaer");		
		}
	}
}
