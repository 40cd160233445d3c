/*
 * On click, opens the bonus-stage pause: it freezes time, shows the statistics camera and pause
 * objects, muffles audio with a high-pass filter and hides this button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Holoville.HOTween;

public class PausaBonus : MonoBehaviour , IPointerClickHandler
{
	/*Este Script activa la Pausa con el botn de Pausa*/
	
	Camera CamaraMenuPausa;
	public GameObject CamaraEstadisticas;
	public GameObject ObjetosPausa;
	public GameObject ObjetosMorir;
	public GameObject ObjetosFinal;
	public GameObject ObjetoCuentaAtras;
	public AudioHighPassFilter ScriptAudioHigh;
	public bool IsBoss;

	
	public void OnPointerClick(PointerEventData eventData)
	{
		ScriptAudioHigh.enabled = true;
				EstadisticaBonus ScriptEstadisticas = GameObject.Find("FinEscena").GetComponent<EstadisticaBonus>();
		CamaraEstadisticas.SetActive(true);
		Time.timeScale = 0f;
		// Time-scale-independent updates let both filter tweens run over 1 s even though timeScale
		// is already 0.
		HOTween.To (ScriptAudioHigh, 1f, new TweenParms ().Prop ("cutoffFrequency", 3000).UpdateType (UpdateType.TimeScaleIndependentUpdate));
		HOTween.To (ScriptAudioHigh, 1f, new TweenParms ().Prop ("highpassResonaceQ", 5).UpdateType (UpdateType.TimeScaleIndependentUpdate));
				CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
		ObjetosPausa.SetActive(true);
		ObjetosMorir.SetActive(false);
		ObjetosFinal.SetActive(false);
				ScriptEstadisticas.HacerEstadistica(2);
		// Deactivating the button and its children prevents a second pause while already paused.
		gameObject.SetActiveRecursively(false);
	}
	
}
