/*
 * Fades a tk2d sprite from transparent to opaque over two seconds once ActivarCejas runs its
 * coroutine. While the fade runs, the object also drifts upward at Arriba speed unless IsOjos is
 * set. The coroutine waits TiempoEspera for eye variants or one second otherwise, then caches the
 * sprite and transform before turning on the flags that Update reads.
 */
using UnityEngine;
using System.Collections;

public class CambiarAlphaCejas : MonoBehaviour {
	
	Color 			ColorFinal;
	public float	TiempoEspera = 2.0f;				
	
	float 			 Alpha;
	float			 tparam=0;
	public bool		 Enabled;
	tk2dSprite 		 Sprite;
	bool			 Vuelta;
	public float	 Arriba;
	bool			 Started;
	public bool		 IsOjos;
	public bool		 IsOjos4;
	Transform 		 MyTransform;
	
	void Awake() 
		{
			// IsOjos4 objects start themselves; all others wait for an outside ActivarCejas call.
			if(IsOjos4)
			ActivarCejas();	
		}
		
		void Update () 
		{
		
			//	FUNDIMOS DESDE n A M **********************
		
			if(Enabled)
			{
				 
			// At 0.5 per second, tparam reaches 1 and the fade ends after two seconds.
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
			if(IsOjos||IsOjos4)
				yield return new WaitForSeconds(TiempoEspera);
			else 
				yield return new WaitForSeconds(1.0f);
			// These are cached before Enabled and Started are set, because Update uses them only
			// while those flags are on.
			Sprite = GetComponent<tk2dSprite>();
			MyTransform = transform;
			tparam=0;
			Enabled=true;
			Started=true;
			}	
}
