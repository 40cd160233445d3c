/*
 * Each frame, moves the object in local space by Velocidad on x and Altura on y, both in units per
 * second.
 */
using UnityEngine;

public class TranslateSprite : MonoBehaviour {
	private Transform MyTransform;
	public float Velocidad;
	public float Altura;
	
	void Start()
	{
		this.enabled = true;
		
		MyTransform = transform;
	}
	
	void Update ()
	{
		MyTransform.Translate(new Vector2(Velocidad,Altura) * Time.deltaTime);
		
	}
}
