/*
 * Persists across scenes, restoring a 60 fps cap and normal time after each load.
 */
using UnityEngine;

public class TargetFrameStable : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	void OnLevelWasLoaded () {
			Application.targetFrameRate = 60;
		Time.timeScale = 1f;
	}
}
