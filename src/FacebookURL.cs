/*
 * Opens a store link on click, then sets RateApp so the object removes itself on every later load.
 */
using UnityEngine;

public class FacebookURL : MonoBehaviour {
	public string URL = "https://itunes.apple.com/app/idYOUR_APP_ID";

	void Awake(){
		if (PlayerPrefs.HasKey("RateApp")){
			DestroyObject(gameObject);
		}
	}
	void OnClick () {
		Application.OpenURL(URL);
		PlayerPrefs.SetInt("RateApp",1);
		DestroyObject(gameObject);
	}
}
