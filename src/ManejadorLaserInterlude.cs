/*
 * Calls Dead on the interlude heart drawer when the player enters, passing true only when IsFinal
 * is set.
 */
using UnityEngine;

public class ManejadorLaserInterlude : MonoBehaviour {
	
	public DibujadorCorazonesInterlude ScriptDibujador;
	public bool IsFinal = false;
	
	void  Start ()
	{
		
	}
	
	void  OnTriggerEnter ( Collider collision  )
	{
		if (collision.gameObject.tag == "Player")
		{
		    if (!IsFinal)
			{
		        ScriptDibujador.Dead(false);
			}
			else
			{
			    ScriptDibujador.Dead(true);
			}
		}
	}
}
