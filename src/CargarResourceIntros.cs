/*
 * Adds a tk2dSprite at Awake, sets it to the sprite named NombreSprite from the collection loaded
 * by NombreCollection, and destroys the object once no camera renders it.
 */
using UnityEngine;

public class CargarResourceIntros : MonoBehaviour {

	public string NombreCollection;
	public string NombreSprite;
	
	void Awake()
	{
		gameObject.AddComponent<tk2dSprite>();
		tk2dSprite Sprite = GetComponent<tk2dSprite>();
        tk2dSpriteCollectionData spriteCollection = tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>(NombreCollection);     
        Sprite.SetSprite(spriteCollection,NombreSprite);
		Sprite.Build();
	}
	
	
	void OnBecameInvisible()
	{
		DestroyObject(gameObject);
	}
}
