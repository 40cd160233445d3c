/*
 * Caches a tk2d sprite and transform in Awake, then waits after each ActivarCejas call: two
 * seconds for eyes or one second otherwise. After the wait, Update fades the sprite in over two
 * seconds. During that fade, objects other than eyes also move upward.
 */
using UnityEngine;
using System.Collections;

public class CambiarAlphaOjos : MonoBehaviour {
	
	Color 			 ColorFinal;
	float 			 Alpha;
	float			 tparam=0;
	public bool		 Enabled;
	tk2dSprite 		 Sprite;
	bool			 Vuelta;
	public float	 Arriba;
	bool			 Started;
	public bool		 IsOjos;
	Transform 		 MyTransform;
	
		
		void Awake()
		{
		Sprite = GetComponent<tk2dSprite>();
		MyTransform = transform;	
		}
			
		void Update () 
		{
		
			//	FUNDIMOS DESDE n A M **********************
		
			if(Enabled)
			{
				 
			tparam += Time.deltaTime *.5f;	        
		 	Alpha = Mathf.Lerp(0f, 1.0f, tparam);
			Sprite.color=new Color(1f, 1f, 1f, Alpha);
				
			if(tparam>=1)
				{
				Enabled=false;
				tparam=0;		
				Started=false;
				}
					
			}
			
			// Started is cleared when the fade ends, so the upward drift lasts the same two
			// seconds at Arriba times 0.1 units per second.
			if(Started && !IsOjos)
			{			
			MyTransform.Translate(new Vector2(0.0f,Arriba)*Time.deltaTime*.1f);		
			}
		}
		
		public void ActivarCejas()
		{
		StartCoroutine(RutinaCejas());
		}
		
				
		IEnumerator RutinaCejas()
			{
			if(IsOjos)
				yield return new WaitForSeconds(2.0f);
			else 
				yield return new WaitForSeconds(1.0f);
			
			// Resetting tparam lets a repeated activation restart the fade from zero.
			tparam=0;
			Enabled=true;
			Started=true;
			}
}
