/*
 * An object tagged Player entering this trigger deactivates GrupoStardust and all its children.
 */
using UnityEngine;

public class DesactivarAro : MonoBehaviour {

	public GameObject GrupoStardust;

	void Start () 
	{
	
	}

 
	void OnTriggerEnter (Collider collider) 
	{

		if (collider.gameObject.tag=="Player") 
		{
			GrupoStardust.SetActiveRecursively(false);

		}

	}
}
