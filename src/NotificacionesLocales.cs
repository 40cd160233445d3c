using UnityEngine;

/// <summary>
/// Holds an array of 20 ints and does nothing on Start.
/// </summary>
public class NotificacionesLocales : MonoBehaviour {

	int[] ArrayNotifi = new int[20];
	// Use this for initialization
	void Start () {
	

	}
	

}
