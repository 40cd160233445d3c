using UnityEngine;

/// <summary>
/// Pins a 3D rigidbody to the YZ plane at its starting X, allowing only rotation about X.
/// </summary>
public class Fuerza2D : MonoBehaviour {
	
	private Transform trans;
	private Rigidbody body;
	private float x;
	
	public void Start() {
		trans = transform;
		body = rigidbody;
		// The starting X is saved once and is the plane used from then on.
		x = trans.position.x;
	}
	
	public void FixedUpdate() {
		// Force the model back onto the plane
		var pos = trans.position;
		pos.x = x;
		trans.position = pos;
		// Force the model's rotation to only be around the X axis
		var fwd = trans.localRotation * Vector3.forward;
		fwd.x = 0;
		// Zeroing forward's x and rebuilding the up vector from it keeps the rotation to the X
		// axis only.
		trans.localRotation = Quaternion.LookRotation(fwd, -Vector3.Cross(Vector3.right, fwd));
		// Force all inertia forces along X axis to be cancelled out
		var vel = body.velocity;
		vel.x = 0;
		body.velocity = vel;
		// If body has angular Y or Z components - cancel them out
		body.angularVelocity = new Vector3(body.angularVelocity.x, 0, 0);
	}

}
