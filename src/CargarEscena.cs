/*
 * On any trigger entry, restores normal time scale and starts loading scene NivelACargar
 * asynchronously.
 */
using UnityEngine;

public class CargarEscena : MonoBehaviour {
	
	public int NivelACargar;
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
	}
	
	public void OnTriggerEnter (Collider collider)
	{

		Time.timeScale = 1.0f;
		Application.LoadLevelAsync(NivelACargar);
		
	}
}
