/*
 * On start, spawns a copy of the prefab loaded from Resources under StringRecurso at this object's
 * position.
 */
using UnityEngine;
public class CargarResource : MonoBehaviour {
	
	public string StringRecurso;
	
	void Start() {
		GameObject myBit = Instantiate(Resources.Load(StringRecurso, typeof(GameObject))) as GameObject;
		myBit.transform.position = transform.position;
	}
}
