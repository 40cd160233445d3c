/*
 * Shows the final stage's results. With Trigger 0 it hides the revive, pause and arrow objects and
 * reads the remaining seconds from Crono. It then unlocks the next level slot, marks the planet at
 * NivelPlaneta, updates the high score and plays the final music once. Last, it freezes time and
 * shows the closing message. Any other Trigger only updates the score. Both paths end by writing
 * seconds and score to labels 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class EstadisticasFinal : MonoBehaviour {
	public int Score;
	public Text NewRecord;
	public GameObject CamaraEstadisticas;
	public Text[] LabelEstadisticas;
	public int NivelGuardarDatos;
	public Text LabelMensajeFinal;
	public AudioClip MusicaFinal;
	public int NivelPlaneta;
	private ScoreAcumuladoScript ScriptScore;
	private float SegundosRestantes;
	
	
	private int ListaScore;
	
	public GameObject ObjetosResucitar;
	public GameObject ObjetosPausa;
	public GameObject ObjetosFin;

	public GameObject FlechaIzquierda;
	public GameObject FlechaDerecha;


	
	void Awake(){ 
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		
	}
	
	
	void OnTriggerEnter(){
		HacerEstadistica(0);
	}
	
	public void HacerEstadistica (int Trigger){
		CamaraEstadisticas.SetActive(true);
		// The entry animation starts at once rather than after a WaitForSeconds; such a wait would
		// never elapse once Time.timeScale is set to 0 below.
		CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
		if (Trigger == 0) {
			ObjetosResucitar.SetActive(false);
			ObjetosPausa.SetActive(false);
			ObjetosFin.SetActive(true);
			FlechaIzquierda.SetActive(false);
			FlechaDerecha.SetActive(false);
			Cronometro ScriptCrono = GameObject.Find("Crono").GetComponent<Cronometro>();
			SegundosRestantes = ScriptCrono.seconds;
			AudioSource MyAudio = Camera.mainCamera.GetComponent<AudioSource>();
			//Desbloquear Nivel
			bool[] DatosBloqueo = new bool[20];
			DatosBloqueo = PlayerPrefsX.GetBoolArray("DatosBloqueo");
			// Both NivelGuardarDatos+1 and NivelPlaneta must lie within the saved arrays.
			DatosBloqueo[NivelGuardarDatos+1]=true;
			PlayerPrefsX.SetBoolArray("DatosBloqueo", DatosBloqueo);
			//Darle un planeta
			bool[] DatosPlaneta = new bool[20];
			DatosPlaneta = PlayerPrefsX.GetBoolArray("DatosPlaneta");
			DatosPlaneta[NivelPlaneta]=true;
			PlayerPrefsX.SetBoolArray("DatosPlaneta", DatosPlaneta);
			AplicarScore();
			MyAudio.loop = false;
			MyAudio.clip = MusicaFinal;
			MyAudio.Play();
			Time.timeScale = 0f;
			LabelMensajeFinal.enabled = true;
			
			GameObject.Find("Pause").GetComponent<Image>().enabled=false;
			
		} else {
			AplicarScore ();
		}
		EscribirTexto();
	}

	private void AplicarScore(){
		ListaScore = PlayerPrefs.GetInt("DatosScore");
		if (ScriptScore.ScoreAcumulado > ListaScore) {
			ListaScore = ScriptScore.ScoreAcumulado;
			// Reports the new best score to the platform leaderboard GC_TotalScore; the callback
			// only logs whether the report succeeded.
			Social.ReportScore(ListaScore, "GC_TotalScore", (bool success) => {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
			PlayerPrefs.SetInt("DatosScore", ListaScore);
			NewRecord.enabled = true;
			LabelEstadisticas[1].text = ListaScore.ToString();
			RandomizeColorLabel NewRecordLetras = LabelEstadisticas[1].gameObject.GetComponent<RandomizeColorLabel>();
			NewRecordLetras.enabled = true;
			
		} 
	}
	
	
	void EscribirTexto(){

			LabelEstadisticas[0].text = " "+SegundosRestantes;
			// Overwrites the text AplicarScore set on label 1, adding a leading space.
			LabelEstadisticas[1].text = " "+ListaScore;

		
	}

}
