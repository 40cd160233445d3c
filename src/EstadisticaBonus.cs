/*
 * Runs the end-of-level results screen: ActivarFinal stops the fuel bar and scroll, marks the
 * planet as done, and after three seconds calls HacerEstadistica. That method shows the stats
 * camera, reads stardust from ManejadorNiveles and, for trigger 0, grades the run by star count,
 * saves per-level records and the best score; any other trigger only updates the best score.
 * Grading chains iTween scale animations so the stars appear one after another, with a gem after
 * the third star when the level's crown flag is set. Start must run first, as it caches the ship,
 * score and fuel bar components.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EstadisticaBonus : MonoBehaviour 
{
	public ScrollAutomaticoNuevo ScriptScroll;
	public int NumStartdustTotal = 100;
	private BarraNave ScriptBarra;
	private string Clase;
	private int Bonus;
	public int Score;
	public Text[] LabelEstadisticas;
	public Text NewRecord;
	public GameObject CamaraEstadisticas;
	public int NivelPlaneta;
	public int Stardust;
	public int Estrellas;
	public int Vidas;
	/// <summary>
	/// Index into every saved per-level array; GuardarPlayerPref also writes index + 1, so those
	/// stored arrays need at least NivelGuardarDatos + 2 entries.
	/// </summary>
	public int NivelGuardarDatos = 0;
	public bool Regalo;
	public Image Corona;
	public GameObject Gema;
	public GameObject GemaColor;
	public GameObject Estrella1;
	public GameObject Estrella2;
	public GameObject Estrella3;
	public GameObject[] EstrellaColor;
	public AudioClip SonidoEstrella;
	private float SegundosRestantes;
	private Transform MyTransform;
	private ControlNave ScriptControl;
	private ScoreAcumuladoScript ScriptScore;
	private int ListaScore;
	/// <summary>
	/// The 20-entry array is replaced by the stored one when HacerEstadistica runs.
	/// </summary>
	private bool[] ListaCorona = new bool[20];
	public GameObject ObjetosFinal;
	

	void  Start () 
	{
		ScriptControl = GameObject.FindGameObjectWithTag("Player").GetComponent<ControlNave>();
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		ScriptBarra = GameObject.Find("SliderFuel").GetComponent<BarraNave>();
		MyTransform = transform;

	}

	public void ActivarFinal()
	{
		ScriptBarra.CancelarBarra();
		ScriptScroll.CambiarIzquierda();
		bool[] ListaPlanet = new bool[20];
		// The stored array replaces the new one, so NivelPlaneta must fall within the stored
		// length.
		ListaPlanet = PlayerPrefsX.GetBoolArray("DatosPlaneta");
		ListaPlanet[NivelPlaneta] = true;
		PlayerPrefsX.SetBoolArray("DatosPlaneta",ListaPlanet);
		StartCoroutine(Delay());
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(3); 
		HacerEstadistica(0);
	}

	public void HacerEstadistica(int Trigger)
	{
		ListaCorona = PlayerPrefsX.GetBoolArray("DatosCorona");
		if(ListaCorona[NivelGuardarDatos])
		{
			Corona.enabled = true;
		}
		else
		{
			Corona.enabled = false;
		}
		CamaraEstadisticas.SetActive(true);
		CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
		ObjetosFinal.SetActive(true);
		ManejadorNiveles ScriptManager = GameObject.Find("ManejadorNiveles").GetComponent<ManejadorNiveles>();
		Stardust = ScriptManager.Stardust;

		int mydobleValor = PlayerPrefs.GetInt ("DobleValor");

		// With the double value power active, the collected stardust is halved

		if(mydobleValor == 1)
		{
			// Integer division rounds down: 15 becomes 7.
			Stardust /=2;
		}
		
		// Trigger 0 is the full results path; any other value only refreshes the best score and
		// the labels.
		if(Trigger == 0)
		{
			ScriptControl.CancelarVelocidad();
			GameObject.Find("Pause").GetComponent<Image>().enabled = false;
			ListaCorona = PlayerPrefsX.GetBoolArray("DatosCorona");
			// CalcularClase must run first because GuardarPlayerPref reads the Clase it sets.
			CalcularClase();
			GuardarPlayerPref();
			AplicarScore();
			
		}
		
		else
		{
			AplicarScore();
		}
		EscribirTexto();
	}

	public void AddStardust()
	{
		Stardust += 1;
	}

	IEnumerator ColocarGema()
	{
		yield return new WaitForSeconds(1); 
		GemaColor.transform.position = Gema.transform.position;
		AudioSource.PlayClipAtPoint(SonidoEstrella,MyTransform.position);
		iTween.ScaleAdd(GemaColor,iTween.Hash("x",1.5f,"y",1.5f,"time",1,"easetype","easeoutback"));
	}

	/// <summary>
	/// Maps 0, 1, 2 and 3 stars to SC, B, A and A+; any other count leaves Clase unchanged.
	/// </summary>
	void CalcularClase()
	{
		
		if(Estrellas == 0)
		{
			Clase = "SC";
		}
		
		if(Estrellas == 1)
		{
			HacerClaseB();
		}
		
		if(Estrellas == 2)
		{
		   HacerClaseA();
		}
		
		
		if(Estrellas == 3)
		{
			HacerClaseAPlus();
		}
	}
	

	
	void HacerClaseB()
	{
		Clase = "B";
		EstrellaColor[0].transform.position = Estrella1.transform.position;
		float EscalaX = Estrella1.transform.localScale.x;
		float EscalaY = Estrella1.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella,MyTransform.position);
		iTween.ScaleAdd(EstrellaColor[0],iTween.Hash("x",EscalaX,"y",EscalaY, "time", 1,"easetype","easeoutback"));
	}
	
	void HacerClaseA()
	{
		Clase = "A";
		EstrellaColor[0].transform.position = Estrella1.transform.position;
		float EscalaX = Estrella1.transform.localScale.x;
		float EscalaY = Estrella1.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella,MyTransform.position);
		// Two stars: the completion callback draws the second star, passing false so the chain
		// stops there.
		iTween.ScaleAdd(EstrellaColor[0],iTween.Hash("x",EscalaX,"y",EscalaY,"time", 1,"easetype","easeoutback","oncomplete","AnimarEstrella2", "oncompletetarget", gameObject, "oncompleteparams", false));
	}
	
	void HacerClaseAPlus()
	{
		Clase = "A+";
		EstrellaColor[0].transform.position = Estrella1.transform.position;
		float EscalaX = Estrella1.transform.localScale.x;
		float EscalaY = Estrella1.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella,MyTransform.position);
		// Three stars: passing true makes the second star's animation go on to the third.
		iTween.ScaleAdd(EstrellaColor[0],iTween.Hash("x",EscalaX,"y",EscalaY, "time", 1,"easetype","easeoutback","oncomplete","AnimarEstrella2", "oncompletetarget", gameObject, "oncompleteparams", true));
	}
	
	
	/// <summary>
	/// Final is true only on the A+ path, where the third star follows.
	/// </summary>
	void AnimarEstrella2(bool Final)
	{
		EstrellaColor[1].transform.position = Estrella2.transform.position;
		float EscalaX = Estrella2.transform.localScale.x;
		float EscalaY = Estrella2.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella,MyTransform.position);
		if(!Final)
		{iTween.ScaleAdd(EstrellaColor[1],iTween.Hash("x",EscalaX,"y",EscalaY,"time", 1,"easetype","easeoutback"));}
		
		else{
			iTween.ScaleAdd(EstrellaColor[1],iTween.Hash("x",EscalaX,"y",EscalaY,"time", 1,"easetype","easeoutback","oncomplete","AnimarEstrella3", "oncompletetarget", gameObject));
		}
		
	}
	
	void AnimarEstrella3()
	{
		EstrellaColor[2].transform.position = Estrella3.transform.position;
		float EscalaX = Estrella3.transform.localScale.x;
		float EscalaY = Estrella3.transform.localScale.y;
		AudioSource.PlayClipAtPoint(SonidoEstrella,MyTransform.position);
		iTween.ScaleAdd(EstrellaColor[2],iTween.Hash("x",EscalaX,"y",EscalaY,"time", 1,"easetype","easeoutback"));
		// The gem appears one second after the third star, and only when the level's crown flag is
		// set.
		if(ListaCorona[NivelGuardarDatos])
		{
			StartCoroutine(ColocarGema());

		}
	}
	
	void EscribirTexto()
	{
		// Labels 0 and 2 both show stardust and labels 1 and 3 the best score, which AplicarScore
		// has already loaded.
		LabelEstadisticas[0].text = " " + Stardust;
		LabelEstadisticas[1].text = " " + ListaScore;
		LabelEstadisticas[2].text = " " + Stardust;
		LabelEstadisticas[3].text = " " + ListaScore;
		
	}
	
	
	
	void AplicarScore()
	{
		ListaScore = PlayerPrefs.GetInt("DatosScore");
		
		
		// Only a higher score overwrites the record: stored 500 and accumulated 620 saves 620 and
		// turns on the label's RandomizeColorLabel effect.
		if(ScriptScore.ScoreAcumulado > ListaScore)
		{
			ListaScore = ScriptScore.ScoreAcumulado;
			PlayerPrefs.SetInt("DatosScore",ListaScore);
			LabelEstadisticas[1].text = ListaScore.ToString();
			RandomizeColorLabel NewRecordLetras = LabelEstadisticas[1].gameObject.GetComponent ("RandomizeColorLabel") as RandomizeColorLabel;
			NewRecordLetras.enabled = true;
			
		}
		
	}
	
	void GuardarPlayerPref()
	{
		// These new arrays are replaced by the stored ones, so their length comes from saved data.
		int[] ListaStardust = new int[20];
		string[] ListaRanking = new string [20];
		bool[] ListaBloqueo = new bool[20];
		bool[] ListaNivel = new bool[20];
		
		ListaStardust = PlayerPrefsX.GetIntArray("DatosStardust");
		ListaRanking = PlayerPrefsX.GetStringArray("DatosRanking");
		ListaBloqueo = PlayerPrefsX.GetBoolArray("DatosBloqueo");
		ListaNivel = PlayerPrefsX.GetBoolArray("DatosNivelCompletado");
		
		if(ListaCorona[NivelGuardarDatos])
		{
			Corona.enabled = true;
		}	
		
		if(!ListaCorona[NivelGuardarDatos])
		{
			Corona.enabled = false;
		}

		// Keeps the best stardust count per level.
		if(Stardust > ListaStardust[NivelGuardarDatos])
		{
			ListaStardust[NivelGuardarDatos] = Stardust;
		}	
		
		// The ranking only moves up, SC to B to A to A+: stored B with Clase A becomes A, while
		// stored B with Clase SC stays B.
		if(ListaRanking[NivelGuardarDatos] == "SC")
		{
			ListaRanking[NivelGuardarDatos] = Clase;
		}
		
		if(ListaRanking[NivelGuardarDatos] == "B")
		{
			if (Clase == "A+" || Clase == "A")
			{
				ListaRanking[NivelGuardarDatos] = Clase;
			}
		}
		
		if(ListaRanking[NivelGuardarDatos] == "A" && Clase == "A+")
		{
			ListaRanking[NivelGuardarDatos] = Clase;
		}

		// A level counts as completed only with its crown set and an A+ ranking.
		if(ListaCorona[NivelGuardarDatos] == true && ListaRanking[NivelGuardarDatos] == "A+")
		{
			ListaNivel[NivelGuardarDatos] = true;
		}
		
		// Unlocks the next level.
		ListaBloqueo[NivelGuardarDatos + 1] = true;
		
		PlayerPrefsX.SetIntArray("DatosStardust",ListaStardust);
		PlayerPrefsX.SetStringArray("DatosRanking",ListaRanking);
		PlayerPrefsX.SetBoolArray("DatosBloqueo",ListaBloqueo);
		PlayerPrefsX.SetBoolArray("DatosNivelCompletado",ListaNivel);
		// The crown array is saved back as it was read.
		PlayerPrefsX.SetBoolArray("DatosCorona",ListaCorona);
	}
}
