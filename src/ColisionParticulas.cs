/*
 * Logs to the console each time a particle hits an object tagged "Enemigo".
 */
using UnityEngine;

public class ColisionParticulas : MonoBehaviour {

	void OnParticleCollision(GameObject collider)
	{
		if(collider.tag=="Enemigo")
		{
			Debug.Log("enemigo");
		}
	}
}
