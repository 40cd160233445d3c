/*
 * Pauses a regular level when clicked or when PausarJuego is called. It flags tagged tween objects
 * as paused, muffles audio, shows the pause menu, turns off the player's touch scripts and freezes
 * time. Start caches the player, countdown text, filter and the statistics script on FinEscena
 * that matches isFinal. When IsWorld4 is set, statistics are skipped entirely.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Holoville.HOTween;

public class PausaDot : MonoBehaviour , IPointerClickHandler
{
	/*Este Script activa la Pausa con el botn de Pausa*/
	
	void Start()
	{
		Dot = GameObject.FindGameObjectWithTag("Player");
		ObjetoCuentaAtras = GameObject.Find("CountDownText");
		ScriptAudioHigh = FindObjectOfType(typeof(AudioHighPassFilter)) as AudioHighPassFilter;
		// The statistics lookup is skipped for world 4, and PausarJuego skips the HacerEstadistica
		// call under the same flag.
		if(!IsWorld4){
			if(!isFinal){
				ScriptEstadisticas = GameObject.Find ("FinEscena").GetComponent<Estadisticas>();
			}else{
				ScriptEstadisticasFinal = GameObject.Find ("FinEscena").GetComponent<EstadisticasFinal>();
			}
		}
	}
	public GameObject CamaraEstadisticas;
	GameObject ObjetoCuentaAtras;
	Estadisticas ScriptEstadisticas;
	EstadisticasFinal ScriptEstadisticasFinal;
	public bool isFinal;
	GameObject Dot;
	AudioHighPassFilter ScriptAudioHigh;
	GameObject [] ScriptHermite;
	GameObject [] ScriptBote;
	public bool IsWorld4;

	public GameObject ObjetosResucitar;
	public GameObject ObjetosPausa;
	public GameObject ObjetosFin;
	public ShopManager BotonHeart;
	
	public void OnPointerClick(PointerEventData eventData)
	{
		PausarJuego ();
	}

	public void PausarJuego ()
	{
		ScriptHermite = GameObject.FindGameObjectsWithTag("Hermite");
		ScriptAudioHigh.enabled = true;
		// Each object tagged Hermite or BoteTween is expected to carry the matching tween
		// component, which receives IsPause.
		for (int i = 0; i < ScriptHermite.Length; i++) {
			HermiteTween ScriptHermiteTemporal = ScriptHermite[i].GetComponent<HermiteTween>();
			ScriptHermiteTemporal.IsPause = true;
		}
		ScriptBote = GameObject.FindGameObjectsWithTag("BoteTween");
		for (int i = 0; i < ScriptBote.Length; i++) {
			BoteTween ScriptBoteTemporal = ScriptBote[i].GetComponent<BoteTween>();
			ScriptBoteTemporal.IsPause = true;
		}
		// Time-scale-independent updates keep these 1 s tweens running after timeScale is set to 0
		// below.
		HOTween.To (ScriptAudioHigh, 1f, new TweenParms ().Prop ("cutoffFrequency", 3000).UpdateType (UpdateType.TimeScaleIndependentUpdate));
		HOTween.To (ScriptAudioHigh, 1f, new TweenParms ().Prop ("highpassResonaceQ", 5).UpdateType (UpdateType.TimeScaleIndependentUpdate));
		CamaraEstadisticas.SetActive (true);
		// The Stardust counter is optional. It is refreshed only if one exists in the scene.
		if (FindObjectOfType (typeof(ContadorStardust))) {
			ContadorStardust ScriptContador = FindObjectOfType (typeof(ContadorStardust)) as ContadorStardust;
			ScriptContador.ActualizarStardust (true);
		}
		ObjetosResucitar.SetActive(false);
		ObjetosPausa.SetActive(true);
		ObjetosFin.SetActive(false);
		BotonHeart.ComprobarHeart(true);
		DisparoSelectivoIphone ScriptTouch = Dot.GetComponent<DisparoSelectivoIphone> ();
		ControlDotIphone ScriptControl = Dot.GetComponent<ControlDotIphone> ();
		// The player's touch control and shooting scripts are switched off so input is ignored
		// while paused.
		ScriptControl.ActivarTactil = false;
		ScriptTouch.ActivarTactil = false;
		Time.timeScale = 0f;
		CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
		ObjetoCuentaAtras.active=false;
		if (!IsWorld4) {
			if(!isFinal){
				ScriptEstadisticas.HacerEstadistica (2);
			}else{
				ScriptEstadisticasFinal.HacerEstadistica (2);
			}	
		}
		// Hides the pause button and its children so it cannot be pressed again while paused.
		gameObject.SetActiveRecursively (false);
	}
}
