/*
 * Plays bone-animation clips on this object's BoneAnimation from the keyboard keys A, S, D, F, G
 * and H.
 */
using UnityEngine;
using SmoothMoves;

public class CambiarAnimacionSmooth : MonoBehaviour {

	BoneAnimation SpriteBoss;
	// Use this for initialization
	void Start () {
		SpriteBoss = GetComponent<BoneAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			SpriteBoss.Play("hide_fly");	
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			SpriteBoss.Play ("hide");	
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			SpriteBoss.Play ("show");	
		}

		if (Input.GetKeyDown (KeyCode.F)) {
			SpriteBoss.Play ("attack_brain");	
		}
		if (Input.GetKeyDown (KeyCode.G)) {
			SpriteBoss.Play ("stand");	
		}

		// GetKey is true on every frame H is held, so Play("break") is called each frame, while
		// the other keys fire once per press.
		if (Input.GetKey (KeyCode.H)) {
			SpriteBoss.Play ("break");	
		}

	
	}
}
