/*
 * Moves the object along its local x at Velocidad units per second and destroys it once no camera
 * renders it.
 */
using UnityEngine;

public class TranslateCamara : MonoBehaviour {
	private Transform MyTransform;
	public float Velocidad;


	void Start () 
	{
		this.enabled = true;
		MyTransform = transform;
	}
	
	void OnBecameInvisible()
	{
		Destroy (this.gameObject);
	}
	
	
	void Update ()
	{
		MyTransform.Translate(new Vector2(Velocidad, 0) * Time.deltaTime);
		
	}
}
