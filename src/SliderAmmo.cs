/*
 * Runs the ammo bar. A repeating timer refills it every 0.2 s unless ArmaEspecial is set. When it
 * is empty, Update locks the player's firing and shows the empty sprite, and a coroutine plays the
 * empty sound, waits 1.5 s and unlocks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SliderAmmo : MonoBehaviour {
	private Slider Slider;
	public DisparoSelectivoIphone ScriptDisparo;

	public bool ArmaEspecial;

	public AudioClip ClipAmmoFinal;
	private bool SonidoFinal =false;

	public tk2dSprite SpriteEmpty;

	void Awake () {
		Slider=GetComponent<Slider>();
		// The first tick comes 0.2 s after Awake and then repeats every 0.2 s.
		InvokeRepeating("UpBar",0.2f,0.2f);
		ScriptDisparo=GameObject.FindGameObjectWithTag("Player").GetComponent<DisparoSelectivoIphone>();
		
	}
	
	void Start () {
	
	}
	
	void Update () {

		// SonidoFinal stays set until the bar refills, so each emptying starts one lock and one
		// empty sound.
		if(Slider.value <=0 && !SonidoFinal){
			ScriptDisparo.Bloqueo=true;
			SpriteEmpty.renderer.enabled=true;
			StartCoroutine(RetrasoArma());
		}	
		else if(Slider.value >0) SonidoFinal=false;
	}

	IEnumerator RetrasoArma(){
		
		if(!SonidoFinal)
		{
			AudioSource.PlayClipAtPoint(ClipAmmoFinal,transform.position);
			SonidoFinal=true;
		}
		
		// Firing stays locked for 1.5 s, even if the bar refills during that time.
		yield return new WaitForSeconds(1.5f);
		ScriptDisparo.Bloqueo=false;
		SpriteEmpty.renderer.enabled=false;
		
	}
	
	void UpBar(){
		if(Slider.value<1 && ArmaEspecial == false ){
			// From 0, thirty ticks reach 0.999, still below 1, so a 31st tick is needed: about 6.2
			// s.
			Slider.value +=0.0333f;
		}
	}	

}
