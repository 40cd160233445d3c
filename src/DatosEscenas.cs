/*
 * Component whose only method, Awake, is empty.
 */
using UnityEngine;

public class DatosEscenas : MonoBehaviour {

	void Awake () {
	
	}
	
	
}
