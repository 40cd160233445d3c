/*
 * Adds a tk2d sprite animator at start and loads its animation library from Resources by name. The
 * animation plays when the object becomes visible, and the object is destroyed once it leaves
 * every camera's view.
 */
using UnityEngine;
public class CargarResource2 : MonoBehaviour {
	
	tk2dSpriteAnimator SpriteBit;
	public string StringResource;
	
	void Start () 
	{
		
		gameObject.AddComponent("tk2dSpriteAnimator");
		
		SpriteBit = GetComponent<tk2dSpriteAnimator>();
		SpriteBit.enabled=true;
		SpriteBit.Library = Resources.Load(StringResource, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
		
	}
	
	void OnBecameVisible()
	{
		SpriteBit.Play();
	}
	
		
	void OnBecameInvisible()
	{
		Destroy(gameObject);
		
	}
}
