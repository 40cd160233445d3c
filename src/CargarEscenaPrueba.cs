/*
 * When OnClick is invoked, resets time scale to 1 and asynchronously loads scene NivelACargar.
 */
using UnityEngine;

public class CargarEscenaPrueba : MonoBehaviour {
	
	public int NivelACargar;
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
	}
	
	void OnClick()
	{
		Time.timeScale = 1.0f;
		Application.LoadLevelAsync(NivelACargar);
	}
}
