using UnityEngine;

public class ShakeCamera : MonoBehaviour {

	public float PosX=1f;
	public float PosY=1f;
	// Use this for initialization
	void Awake () {
	
	}
	
	/// <summary>
	/// Each time the object is enabled, its scale shakes by PosX/PosY for one second. Ping-pong
	/// keeps it looping.
	/// </summary>
	void OnEnable(){
		iTween.ShakeScale(gameObject, iTween.Hash("x", PosX, "y", PosY,"time", 1,"looptype", "pingpong"));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
