using UnityEngine;

public class TechoFaseFinal : MonoBehaviour {

	public DibujadorCorazones ScriptCorazones;
	public bool Arriba;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Kills the player on touch and records which boundary, 2 for the top and 1 otherwise, in
	/// SueloMundo4.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag=="Player")
		{
			ScriptCorazones.Dead();
			if(!Arriba)
			{
				ScriptCorazones.SueloMundo4=1;
			}
			else
			{
				ScriptCorazones.SueloMundo4=2;
			}
		}
	}
}
