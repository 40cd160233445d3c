using UnityEngine;

public class CambiarVelocidadSalto : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider collider)
	{
		
		if (collider.tag == "Player") {
			Debug.Log ("Salto");
			ControlDotIphone ScriptPlayer = collider.GetComponent<ControlDotIphone>();
			// Any Player touching this trigger loses its current jump speed.
			ScriptPlayer.VelocidadSalto = 0.0f;
				}
	}

}
