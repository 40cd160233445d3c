/*
 * Opens the stored URL in the platform browser when OnClick is received.
 */
using UnityEngine;


public class Twitter : MonoBehaviour {
	
	public string URL = "https://twitter.com/example_studio";
	
	void OnClick() {
		Application.OpenURL(URL);
	}
}
