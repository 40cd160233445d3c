/*
 * Fades a sprite from transparent to opaque once ActivarDiamante sets Enabled. Laser heads use a
 * tk2dSpriteSync and all other objects use a tk2dSprite. CancelarDiamante hides the sprite at once
 * and resets the fade.
 */
using UnityEngine;

public class CambiarAlphaDiamante : MonoBehaviour {
	
	Color 			ColorFinal;
	
	float 			Alpha;
	float			tparam=0;
	public bool		Enabled;
	tk2dSprite 		Sprite;
	tk2dSpriteSync SpriteSync;
	bool			Vuelta;
	public bool 	CabezaLaser;		
	
	void Awake() 
		{
		// Only the component matching CabezaLaser is fetched, so every later colour write must
		// branch on the same flag.
		if(CabezaLaser)
		SpriteSync = GetComponent<tk2dSpriteSync>();
		else Sprite = GetComponent<tk2dSprite>();
		}
	
	public void ActivarDiamante()
		{
		Enabled=true;
		}
	
	void Update () 
	{
		
		//	FUNDIMOS DESDE n A M **********************
		
		if(Enabled)
		{
			// Laser heads fade in two seconds at 0.5 per second; the others take five seconds at
			// 0.2 per second.
			if(CabezaLaser)
			tparam += Time.deltaTime *.5f;	        
			else tparam += Time.deltaTime *.2f;	        
		 	Alpha = Mathf.Lerp(0f, 1.0f, tparam);
			if(CabezaLaser)
			SpriteSync.color=new Color(1f, 1f, 1f, Alpha);
			else Sprite.color=new Color(1f, 1f, 1f, Alpha);
			
			if(tparam>=1)
			{
			Enabled=false;
			tparam=0;				
			}
		

			}
	}
	
	
	
	public void CancelarDiamante()
		{
		if(CabezaLaser)
		SpriteSync.color=new Color(1f, 1f, 1f, 0f);
		else Sprite.color=new Color(1f, 1f, 1f, 0f);
		// Resetting tparam makes the next ActivarDiamante start again from zero alpha.
		tparam=0;	
		Enabled=false;					
		}	
	
}
