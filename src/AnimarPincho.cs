/*
 * Moves the object back and forth by ValorX and ValorY with an iTween ping-pong loop after Delay,
 * and ties the script's enabled flag to visibility.
 */
using UnityEngine;

public class AnimarPincho : MonoBehaviour {
private tk2dSprite SpriteColor;
	public float ValorY ;
	  public float ValorX = 4;
	public float Delay;
	public float TiempoAnimacion;
	
	void Start () {
		
		iTween.MoveAdd (gameObject, iTween.Hash ("x", ValorX, "y", ValorY, "time", TiempoAnimacion, "easetype", "easeinoutsine","looptype","pingpong" ,"delay",Delay));
	
	}
	void Update () {
		
	}
	
	void OnBecameVisible() 
	{
		enabled = true; 
	}
	
	void OnBecameInvisible() 
	{
		enabled = false;
	}
}
