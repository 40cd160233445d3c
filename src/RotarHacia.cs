using UnityEngine;

/// <summary>
/// Turns this object to face the object tagged "Player" every frame.
/// </summary>
public class RotarHacia : MonoBehaviour {

	
	private Transform Target;

	void Start () {
		Target=GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.LookAt(Target);

	}
}
