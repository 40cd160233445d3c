using UnityEngine;

public class ArrastrarObjeto : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Needs a collider. The object follows the cursor only while the left button is held over it.
	/// </summary>
	void OnMouseOver (){
		if (Input.GetMouseButton(0)){
			transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,transform.position.z-Camera.main.transform.position.z));
		}

	}
}
