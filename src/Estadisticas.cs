/*
 * Builds the end-of-level results panel and saves the level's progress. HacerEstadistica runs on a
 * trigger entry or when called with a Trigger code. It pauses audio on objects tagged Rayo, shows
 * the crown if this level's saved crown flag is set, takes the stardust count from
 * ManejadorNiveles, updates the saved high score and writes the labels. Only Trigger 0 also shows
 * the end panel and starts a grading coroutine. After 1.5 seconds that coroutine picks a class
 * from stardust or, on a boss level, from remaining seconds, animates one to three stars through
 * chained iTween callbacks, and saves per-level arrays indexed by NivelGuardarDatos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Estadisticas : MonoBehaviour{
	private string Clase;
	private int Bonus;
	public int NumStartdustTotal = 50;
	public int Score;

	/// <summary>
	/// EscribirTexto always writes indices 0, 1 and 3, and index 2 outside boss levels, so at least
	/// four labels are needed.
	/// </summary>
	public Text[] LabelEstadisticas;
	public Text NewRecord;
	public GameObject CamaraEstadisticas;

	/// <summary>
	/// Replaced by the saved DatosCorona array in HacerEstadistica and GuardarPlayerPref, so its
	/// length comes from saved data, not from this initializer.
	/// </summary>
	private bool[] ListaCorona = new bool[20];
	private bool IsGema;
	public GameObject Gema;
	public GameObject GemaColor;

	private GameObject[] AudioRayo;

	public int Stardust;
	public int Vidas;
	public bool isCorona;
	/// <summary>
	/// Slot index into every per-level saved array; GuardarPlayerPref also writes slot
	/// NivelGuardarDatos+1, so that slot must exist in the saved DatosBloqueo array.
	/// </summary>
	public int NivelGuardarDatos;
	public bool Regalo;

	public Image Corona;
	public GameObject Estrella1;
	public GameObject Estrella2;
	public GameObject Estrella3;
	public GameObject[] EstrellaColor;
	public AudioClip SonidoEstrella;

	public bool IsBoss;
	private ScoreAcumuladoScript ScriptScore;
	private int Nivel;
	private float SegundosRestantes;
	private Transform MyTransform;
	public DibujadorCorazones ScriptDibujador;
	private int ListaScore;

	public GameObject ObjetosResucitar;
	public GameObject ObjetosPausa;
	public GameObject ObjetosFin;

	void Start(){
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		MyTransform = transform;
		
	}

	void OnTriggerEnter(){
		HacerEstadistica(0);
	}

	public void HacerEstadistica (int Trigger){
		AudioRayo = GameObject.FindGameObjectsWithTag("Rayo");
		System.GC.Collect();

		//Apagar Sonidos:
		ListaCorona = PlayerPrefsX.GetBoolArray("DatosCorona");
		for (int j = 0; j < AudioRayo.Length; j++){
			AudioSource MyAudioRayo = AudioRayo[j].GetComponent<AudioSource>();
			MyAudioRayo.Pause();
		}
		// isCorona is kept so that an A+ class can later decide whether to place the gem.
		if (ListaCorona[NivelGuardarDatos]){
			Corona.enabled = true;
			isCorona = true;
		} else {
			Corona.enabled = false;
			isCorona = false;
		}
		StartCoroutine(AnimarPanel());
		ManejadorNiveles ScriptNiveles = GameObject.Find("ManejadorNiveles").GetComponent<ManejadorNiveles>();
		Stardust = ScriptNiveles.Stardust;

		int DobleValor = PlayerPrefs.GetInt("DobleValor");
		if (DobleValor == 1) {
			// Integer division: 45 becomes 22 and 1 becomes 0.
			Stardust = Stardust/2;
		}
		// Only Trigger 0 grades and saves the level; any other value just updates the high score
		// and the labels.
		if (Trigger == 0) {
			CamaraEstadisticas.SetActive(true);
			ObjetosResucitar.SetActive(false);
			ObjetosPausa.SetActive(false);
			ObjetosFin.SetActive(true);
			GameObject.Find("Pause").GetComponent<Image>().enabled=false;
			// The boss coroutine reads the remaining seconds before its first yield, so
			// SegundosRestantes is already set when EscribirTexto runs at the end of this call.
			CalcularClase();
			AplicarScore();
		} else {
			AplicarScore();
		}
		// Refreshes the on-screen stardust counter only if one exists in the scene.
		if(FindObjectOfType(typeof(ContadorStardust))){
			ContadorStardust scriptstardust = FindObjectOfType(typeof(ContadorStardust)) as ContadorStardust;
			scriptstardust.ActualizarStardust(true);
		}
		EscribirTexto();
	}

	IEnumerator AnimarPanel(){
		yield return new WaitForSeconds(1.5f);
		CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
	}

	private void AplicarScore(){
		// ListaScore ends up as the larger of the saved and accumulated scores: saved 900 and
		// accumulated 1200 gives 1200 and a new saved record. EscribirTexto then writes it to
		// labels 1 and 3.
		ListaScore = PlayerPrefs.GetInt("DatosScore");
		if (ScriptScore.ScoreAcumulado > ListaScore) {
			ListaScore = ScriptScore.ScoreAcumulado;
			PlayerPrefs.SetInt("DatosScore", ListaScore);
			LabelEstadisticas[1].text = ListaScore.ToString();
			// Label 1 must carry a RandomizeColorLabel, which is switched on to mark the new
			// record.
			RandomizeColorLabel NewRecordLetras = LabelEstadisticas[1].gameObject.GetComponent<RandomizeColorLabel>();
			NewRecordLetras.enabled = true;

		} 
	}
	
	private void CalcularClase(){

		if (!IsBoss){
			StartCoroutine(HacerClaseRutina());
		} else {
			StartCoroutine(HacerClaseRutinaBoss());
		}
	}
	/// <summary>
	/// &lt;20 is SC, 20-39 is B, 40-49 is A and 50 or more is A+. These thresholds do not follow
	/// NumStartdustTotal.
	/// </summary>
	IEnumerator HacerClaseRutina(){
		yield return new WaitForSeconds(1.5f);
		// The ranges do not overlap, so exactly one class is set before saving.
		if (Stardust < 20){
			HacerClaseSC();
		}
		if (Stardust >= 20 && Stardust < 40) {
			HacerClaseB();
		}
		if (Stardust >= 40 && Stardust < 50){
			HacerClaseA();
		}
		if (Stardust >=50){
			HacerClaseAPlus();
		}
		GuardarPlayerPref();
	}
	
	IEnumerator HacerClaseRutinaBoss(){
		// The seconds are read before the 1.5 second wait, so they reflect the moment the level
		// ended.
		Cronometro ScriptCrono = GameObject.Find("Crono").GetComponent<Cronometro>();
		SegundosRestantes = ScriptCrono.seconds;
		
		yield return new WaitForSeconds(1.5f);
		// Under 25 seconds is SC, 25 to under 40 is B, 40 to 50 inclusive is A and over 50 is A+.
		// For example, 50.0 gives A and 50.5 gives A+.
		if (SegundosRestantes < 25){
			HacerClaseSC();
		}
		if (SegundosRestantes >= 25 && SegundosRestantes < 40) {
			HacerClaseB();
		}
		if (SegundosRestantes >= 40 && SegundosRestantes <= 50){
			HacerClaseA();
		}
		if (SegundosRestantes > 50){
			HacerClaseAPlus();
		}
		GuardarPlayerPref();
	}
	
	/// <summary>
	/// Stores the build index of the scene just loaded.
	/// </summary>
	void OnLevelWasLoaded(int Level) {
		Nivel =  Level;

	}
		
	void HacerClaseSC(){
		Clase = "SC";
	}
	void HacerClaseB(){
		Clase = "B";
		// B plays one star: the colored star moves onto Estrella1 and its scale grows by
		// Estrella1's local x and y scale over one second.
		EstrellaColor[0].transform.position = Estrella1.transform.position;
		float Xlocal = Estrella1.transform.localScale.x;
		float Ylocal = Estrella1.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella, MyTransform.position);
		iTween.ScaleAdd(EstrellaColor[0], iTween.Hash("x", Xlocal, "y", Ylocal, "time",1,"easetype","easeoutback")); //Agrandar 

	}
	void HacerClaseA(){
		Clase = "A";
		EstrellaColor[0].transform.position = Estrella1.transform.position;
		float Xlocal = Estrella1.transform.localScale.x;
		float Ylocal = Estrella1.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella, MyTransform.position);
		// When this tween completes, iTween calls AnimarEstrella2 on this object with false, so
		// the chain stops after star two.
		iTween.ScaleAdd(EstrellaColor[0], iTween.Hash("x", Xlocal, "y", Ylocal, "time",1,"easetype","easeoutback", "oncomplete", "AnimarEstrella2", "oncompletetarget", gameObject, "oncompleteparams", false)); //Agrandar 

	}
	void HacerClaseAPlus(){
		Clase = "A+";
		EstrellaColor[0].transform.position = Estrella1.transform.position;
		float Xlocal = Estrella1.transform.localScale.x;
		float Ylocal = Estrella1.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella, MyTransform.position);
		// Passing true makes AnimarEstrella2 chain on to AnimarEstrella3 for the third star.
		iTween.ScaleAdd(EstrellaColor[0], iTween.Hash("x", Xlocal, "y", Ylocal, "time",1,"easetype","easeoutback", "oncomplete", "AnimarEstrella2", "oncompletetarget", gameObject, "oncompleteparams", true)); //Agrandar 
		if (isCorona){
			Dictionary<string, string> EventoGema = new Dictionary<string, string>() { { Application.loadedLevelName, "Gema" } };
			// The gem is animated after a 3 second wait, while the three one-second star tweens
			// run in turn.
			StartCoroutine(ColocarGema());
		}
	}


	/// <summary>
	/// Final comes from the first star's oncompleteparams and decides whether the chain continues
	/// to the third star.
	/// </summary>
	void AnimarEstrella2(bool Final){
		EstrellaColor[1].transform.position = Estrella2.transform.position;
		float Xlocal = Estrella2.transform.localScale.x;
		float Ylocal = Estrella2.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella, MyTransform.position);
		if (!Final){
			iTween.ScaleAdd(EstrellaColor[1], iTween.Hash("x", Xlocal, "y", Ylocal, "time",1,"easetype","easeoutback")); //Agrandar 
		} else {
			iTween.ScaleAdd(EstrellaColor[1], iTween.Hash("x", Xlocal, "y", Ylocal, "time",1,"easetype","easeoutback", "oncomplete", "AnimarEstrella3", "oncompletetarget", gameObject)); //Agrandar 
		}
	}
	
	void AnimarEstrella3(){
		EstrellaColor[2].transform.position = Estrella3.transform.position;
		float Xlocal = Estrella3.transform.localScale.x;
		float Ylocal = Estrella3.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella, MyTransform.position);
		iTween.ScaleAdd(EstrellaColor[2], iTween.Hash("x", Xlocal, "y", Ylocal, "time",1,"easetype","easeoutback")); //Agrandar 
	}


	void AplicarBonus(){
		ManejadorNiveles ScoreUsuario = GameObject.Find("ManejadorNiveles").GetComponent<ManejadorNiveles>();
		// Copies the level manager's Score into the public Score field.
		Score = ScoreUsuario.Score;
	}

	void EscribirTexto(){

		if (IsBoss){
			// Boss levels show remaining seconds in label 0 and leave label 2 as it was. Other
			// levels show stardust over the total, for example " 32/50".
			LabelEstadisticas[0].text = " "+SegundosRestantes;
			if (SegundosRestantes >= 50 && Nivel == 7){
			}
		} else {
			LabelEstadisticas[0].text = " "+Stardust+"/"+NumStartdustTotal;
			LabelEstadisticas[2].text = " "+Stardust+"/"+NumStartdustTotal;
		}
		LabelEstadisticas[1].text = ListaScore.ToString();
		LabelEstadisticas[3].text = ListaScore.ToString();
		
	}
	
	IEnumerator ColocarGema(){
		yield return new WaitForSeconds(3);
		GemaColor.transform.position = Gema.transform.position;
		float Xlocal = Gema.transform.localScale.x;
		float Ylocal = Gema.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella, MyTransform.position);
		// Unlike the stars, the gem's scale grows by a fixed 1.5 in x and y.
		iTween.ScaleAdd(GemaColor, iTween.Hash("x", 1.5f, "y", 1.5f, "time",1,"easetype","easeoutback")); //Agrandar 
	}

	/// <summary>
	/// Saves grading results without lowering stored progress: stardust keeps its best, the ranking
	/// only moves up, and TotalEstrellas gains the star difference.
	/// </summary>
	private void GuardarPlayerPref()
	{
		int[]					DatosStardust		= new int[20];
		string[]				DatosRanking		= new string[20];
		bool[]					DatosBloqueo		= new bool[20];
		bool[]					DatosNivelCompletado = new bool[20];
		
		int 					NivelesCompletados  = 0;

		ListaCorona = PlayerPrefsX.GetBoolArray("DatosCorona");
		// The loaded arrays replace the freshly allocated ones above.
		DatosStardust = PlayerPrefsX.GetIntArray("DatosStardust");
		DatosRanking = PlayerPrefsX.GetStringArray("DatosRanking");
		DatosBloqueo = PlayerPrefsX.GetBoolArray("DatosBloqueo");
		DatosNivelCompletado = PlayerPrefsX.GetBoolArray("DatosNivelCompletado");

		if ((ScriptDibujador.HitDotCount == 0) ){
		}
		
		if (ScriptDibujador.HitDotCount == 0 && Nivel == 19) {
		}
		
		
		if (Stardust > DatosStardust[NivelGuardarDatos]){
			DatosStardust[NivelGuardarDatos] = Stardust;
		}
		// Stars per class are SC 0, B 1, A 2 and A+ 3, and each block adds the new count minus the
		// old; stored B and new A+ adds 2. After an upgrade, no later block finds both a matching
		// stored rank and a qualifying class, so stars are counted once.
		if (DatosRanking[NivelGuardarDatos]=="SC"){
			DatosRanking[NivelGuardarDatos] = Clase;
			int 	TotalEstrellas	= PlayerPrefs.GetInt("TotalEstrellas");
			switch (Clase){
			case "B":
				TotalEstrellas+=1;
				PlayerPrefs.SetInt("TotalEstrellas", TotalEstrellas);
				break;
			case "A":
				TotalEstrellas+=2;
				PlayerPrefs.SetInt("TotalEstrellas", TotalEstrellas);
				break;
			case "A+":
				TotalEstrellas+=3;
				PlayerPrefs.SetInt("TotalEstrellas", TotalEstrellas);
				break;
			default:
				break;
			}
		}
		if (DatosRanking[NivelGuardarDatos]=="B"){
			if (Clase == "A+" || Clase == "A"){
				DatosRanking[NivelGuardarDatos] = Clase;
				int 	TotalEstrellas	= PlayerPrefs.GetInt("TotalEstrellas");
				switch (Clase){
				case "A":
					TotalEstrellas+=1;
					PlayerPrefs.SetInt("TotalEstrellas", TotalEstrellas);
					break;
				case "A+":
					TotalEstrellas+=2;
					PlayerPrefs.SetInt("TotalEstrellas", TotalEstrellas);
					break;
				default:
					break;
				}
			}
		}
		if (DatosRanking[NivelGuardarDatos]=="A"){
			if (Clase == "A+"){
				DatosRanking[NivelGuardarDatos] = Clase;
				int 	TotalEstrellas	= PlayerPrefs.GetInt("TotalEstrellas");
				switch (Clase){
				case "A+":
					TotalEstrellas+=1;
					PlayerPrefs.SetInt("TotalEstrellas", TotalEstrellas);
					break;
				default:
					break;
				}
			}
		}
		// A level counts as fully completed only with both the crown and an A+ ranking. NivelesCompletados
		// then counts completed slots out of 20.
		if ((ListaCorona[NivelGuardarDatos]) && (DatosRanking[NivelGuardarDatos]=="A+")) {
			DatosNivelCompletado[NivelGuardarDatos] = true;
			for(int i = 0; i < 20; i++) {
				if(DatosNivelCompletado[i]){ NivelesCompletados++; }
			}
			if(NivelesCompletados == 14) {
			}
		}
		
		//Level completed way!
		DatosBloqueo[NivelGuardarDatos+1]=true;
		
		// Only these four arrays are written back; the crown array is read here but not saved.
		PlayerPrefsX.SetIntArray("DatosStardust", DatosStardust);
		PlayerPrefsX.SetStringArray("DatosRanking", DatosRanking);
		PlayerPrefsX.SetBoolArray("DatosBloqueo", DatosBloqueo);
		PlayerPrefsX.SetBoolArray("DatosNivelCompletado", DatosNivelCompletado);
		
	}

}
