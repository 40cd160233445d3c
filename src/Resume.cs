/*
 * Resumes play from the pause menu in two stages. A click first reactivates touch input, releases
 * paused HermiteTween and BoteTween objects, restarts the audio on objects tagged Rayo, fades out
 * the high-pass filter on the music and starts the menu's exit animation. DelayResume then
 * restores time scale and swaps the pause panel for the pause button and the countdown. Tagged
 * objects are looked up again on each click, so ones spawned during the pause are included.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using Holoville.HOTween;

public class Resume : MonoBehaviour, IPointerClickHandler {
	
	GameObject CamaraBotonPausa;
	GameObject CamaraEstadisticas;
	GameObject ObjetosPausa;
	GameObject ObjetoCuentaAtras;
	
	public AnimarMenu[] ScriptMenu;
	
	GameObject Dot;
	
	GameObject[] AudioRayo;
	GameObject[] ScriptHermite;
	GameObject[] ScriptBote;
	
	//Tweeneo de audio, quitamos frecuencias de la música de fondo
	AudioHighPassFilter ScriptAudioHigh;
	
	public bool IsBonus;
	
	// Use this for initialization
	void Awake () {
	
		Dot = GameObject.FindGameObjectWithTag("Player");
		ObjetoCuentaAtras = GameObject.Find("CountDownText");
		ScriptAudioHigh = (AudioHighPassFilter) FindObjectOfType(typeof(AudioHighPassFilter));	
		CamaraEstadisticas=GameObject.Find("CamaraEstadisticas");
		CamaraBotonPausa=GameObject.Find("Pause");
		// The button's parent is the whole pause panel, which is hidden when play resumes.
		ObjetosPausa = transform.parent.gameObject;
		
	}
	
	public void OnPointerClick (PointerEventData eventData) 
	{
		AudioRayo = GameObject.FindGameObjectsWithTag("Rayo");
		ScriptBote = GameObject.FindGameObjectsWithTag("BoteTween");
		ScriptHermite = GameObject.FindGameObjectsWithTag("Hermite");
		
		// Bonus levels skip this step, so no touch flags are set on the player there.
		if(!IsBonus)
		{
			DisparoSelectivoIphone ScriptDisparo = Dot.GetComponent<DisparoSelectivoIphone>();
			ControlDotIphone ScriptControl = Dot.GetComponent<ControlDotIphone>();
			ScriptControl.ActivarTactil =true;
			ScriptDisparo.ActivarTactil =true;
		}
		for(int i = 0; i < ScriptHermite.Length; i++)
		{
			ScriptHermite[i].GetComponent<HermiteTween>().IsPause = false;
		}
		for(int i = 0; i < ScriptBote.Length; i++)
		{
			ScriptBote[i].GetComponent<BoteTween>().IsPause = false;
		}
		for(int i = 0; i < AudioRayo.Length; i++)
		{
			AudioRayo[i].GetComponent<AudioSource>().Play();
		}
		
		// Both tweens use time-scale-independent updates so they still run while the game is
		// paused. Cutoff goes to 10 and resonance to 1 over 0.5 s, the same half second the
		// DelayAudio coroutine waits before switching the filter off.
		HOTween.To(ScriptAudioHigh, 0.5f, new TweenParms().Prop("cutoffFrequency", 10).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		HOTween.To(ScriptAudioHigh, 0.5f, new TweenParms().Prop("highpassResonaceQ", 1).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		StartCoroutine(DelayAudio());
		
		ScriptMenu[0].AnimarVuelta(false);
	}
	
	IEnumerator DelayAudio()
	{
		yield return new WaitForSeconds(0.5f);
		ScriptAudioHigh.enabled = false;
	}
	
	/// <summary>
	/// Both player controller types run the same restore steps; if the player has neither
	/// component, nothing changes.
	/// </summary>
	public void DelayResume()
	{
		
		if(GameObject.FindGameObjectWithTag("Player").GetComponent<ControlDotIphone>())
		{
			Time.timeScale = 1;
			CamaraEstadisticas.SetActive(false);
			ObjetosPausa.SetActive(false);
			CamaraBotonPausa.SetActive(true);
			ObjetoCuentaAtras.active = true;
		}
		else if(GameObject.FindGameObjectWithTag("Player").GetComponent<ControlNave>())
		{
			Time.timeScale = 1;
			CamaraEstadisticas.SetActive(false);
			ObjetosPausa.SetActive(false);
			CamaraBotonPausa.SetActive(true);
			ObjetoCuentaAtras.active = true;
		}
		
		
	}
}
