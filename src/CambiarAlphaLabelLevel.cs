/*
 * Shows a UI Text as a one-shot flash: after a one second delay it fades in over two seconds, then
 * fades out and destroys its own game object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CambiarAlphaLabelLevel : MonoBehaviour {
	
	Color 			ColorFinal;
	
	float 			Alpha;
	float			tparam=0;
	bool			Enabled;
	Text 		Label;
	bool			Vuelta;
	
	void Start() 
		{
		Label = GetComponent<Text>();
		StartCoroutine(Delay());
		}
	
	IEnumerator Delay()
		{
		yield return new WaitForSeconds(1.0f);
		Enabled=true;
		}
		
		void Update () 
	{
		
		//	FUNDIMOS DESDE n A M **********************
		
		if(Enabled)
		{
			 
			tparam += Time.deltaTime *.5f;	        
		 	Alpha = Mathf.Lerp(0f, 1.0f, tparam);
			Label.color=new Color(1f, 1f, 1f, Alpha);
	
			if(tparam>=1)
			{
			Enabled=false;
			// Vuelta switches Update to the fade-out branch, and tparam is reset so that fade
			// starts from full alpha.
			Vuelta=true;
			tparam=0;				
			}
		

			}
		if(Vuelta)
		{
			// At 0.7 per second, the fade-out lasts about 1.43 seconds before the object is
			// destroyed.
			tparam += Time.deltaTime *.7f;	        
		 	Alpha = Mathf.Lerp(1.0f, 0.0f, tparam);
			Label.color=new Color(1f, 1f, 1f, Alpha);
	
			if(tparam>=1)
			{
			DestroyObject(gameObject);
			}
		

			}
	}
	
}
