using UnityEngine;

public class Botones : MonoBehaviour {
	public Rect PositionBoton;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		// Device tilt drives the move: acceleration y maps to x and negated acceleration x maps to
		// z.
		Vector3 dir = Vector3.zero;
		dir.x = Input.acceleration.y;
		dir.z = -Input.acceleration.x;
		// Clamp only when tilt exceeds unit length, so gentle tilts keep their proportion.
		if (dir.magnitude > 1)
			dir.Normalize();
		dir *= Time.deltaTime;
		// Scaled by deltaTime then 5, giving up to 5 units per second.
		transform.Translate(dir*5);
	
	}
}
