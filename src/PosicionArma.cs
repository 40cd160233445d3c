/*
 * Sets this object's local y to a fixed offset when the saved TrajeDot preference is Robot, and
 * keeps its x as it is.
 */
using UnityEngine;

public class PosicionArma : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		string TrajeActual = PlayerPrefs.GetString("TrajeDot");
		
		
		if(TrajeActual=="Robot")
		transform.localPosition = new Vector2(transform.localPosition.x,-0.06044045f);
		
		}
	}
