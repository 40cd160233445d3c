/*
 * On becoming visible, sets the rigidbody's velocity to Velocidad along x. Leaving view destroys
 * the object.
 */
using UnityEngine;

public class TranslateIzquierda : MonoBehaviour {
	
	public float Velocidad;
	
	void OnBecameVisible()
	{
		this.enabled = true;
		rigidbody.velocity = new Vector2(Velocidad,0);
	}
	
	void OnBecameInvisible()
	{
		Destroy (this.gameObject);
	}
	
	
	
	
	void Update ()
	{
		
	}
}
