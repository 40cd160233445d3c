/*
 * Drains a UI slider a little every 0.2 seconds and takes a bigger chunk off it on each hit that
 * lands outside a 1.25 second immunity window. When the value reaches zero, Dead plays a final
 * clip, ends the score, destroys every meteorite, item and stardust object, and tells the
 * end-scene object to show the final screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BarraNave : MonoBehaviour {
		
	private Camera  CamaraEstadisticas;	
	private Slider slider;
	private Camera CamaraBotonesMorir;
	public bool 	Inmune;
	public AudioClip ClipFinal;
	public AddScoreBonus ScriptScore;

	void Start () {
		slider = GetComponent<Slider>();
		InvokeRepeating ("BajarBarra" , 0.2f , 0.2f);		
		}
	
	void BajarBarra()
		{	
	 
			// If the slider runs from 0 to 1, a full bar at 0.0035 per 0.2 second tick lasts about
			// 286 ticks, roughly 57 seconds.
			slider.value-= 0.0035f;
				
			if(slider.value<=0)
			{
			Dead();
			}
		}
	
	public void CancelarBarra()
		{
		CancelInvoke("BajarBarra");
		}
	
	public void Danyo()
		{
		if(!Inmune)
			{
			Inmune=true;
			// One hit costs 0.085, as much as about 24 ticks of passive drain.
			slider.value-=0.085f;
			StartCoroutine(ControlarInmunidad());
			}
		}
	
	 IEnumerator ControlarInmunidad ()
			{
			yield return new WaitForSeconds(1.25f);
			Inmune=false;
			}
	
	void Dead()
		{
		
		if(ClipFinal)AudioSource.PlayClipAtPoint(ClipFinal, transform.position);		
		ScriptScore.TerminarScore();
		
	
		EstadisticaBonus ScriptEstadisticas;										//preparamos script
		// An active object named FinEscena with an EstadisticaBonus component must exist in the
		// scene when the bar empties.
		ScriptEstadisticas = GameObject.Find("FinEscena").GetComponent<EstadisticaBonus>();
		
		GameObject[] tagged = GameObject.FindGameObjectsWithTag ("Meteorito");			//destruimos meteoritos
		GameObject[] taggedItem = GameObject.FindGameObjectsWithTag ("Item");			//destruimos Items
		GameObject[] taggedStardust = GameObject.FindGameObjectsWithTag ("Stardust");	//destruimos Stardust
	
		
		for (int i = 0; i < taggedItem.Length; i ++)
					{
					    Destroy(taggedItem[i]);
					}
		
		for (int i = 0; i < tagged.Length; i ++)
					{
					    Destroy(tagged[i]);
				    }
		
		for (int i = 0; i < taggedStardust.Length; i ++)
					{
				    	Destroy(taggedStardust[i]);
					}		
		// Destroy takes effect at the end of the frame, so the tagged objects still exist while
		// ActivarFinal runs.
		ScriptEstadisticas.ActivarFinal();
		
		}
	
	}
