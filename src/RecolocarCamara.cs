using UnityEngine;
public class RecolocarCamara : MonoBehaviour {
	
	public float	 Valor = .44f;
	// Use this for initialization
	void Start () 
		{
		Camera CameraMain = GetComponent<Camera>();
		// Only iPadRetina gets orthographic size Valor, 0.44 by default; other devices keep the
		// scene value.
		if(Platforms.platform==Platform.iPadRetina)
		CameraMain.orthographicSize=Valor;
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
