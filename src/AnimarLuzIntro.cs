/*
 * Turns itself on while a camera sees it, adding an endlessly looping ping-pong scale tween, and
 * off once unseen.
 */
using UnityEngine;
using System.Collections;
using Hashtable = System.Collections.Hashtable;

public class AnimarLuzIntro : MonoBehaviour {

	void Update(){
	}
	
	void OnBecameVisible() {
		enabled = true;
		iTween.ScaleAdd(gameObject, iTween.Hash ("x", 350, "y", 350, "time", 1.5f, "easetype", "easeinoutsine", "looptype", "pingpong"));
	}
	
	void OnBecameInvisible() {
		enabled = false;
	}
}
