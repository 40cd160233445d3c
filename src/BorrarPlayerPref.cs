/*
 * Resets saved progress to a new-game state. Awake wipes the save on first launch (while
 * PrimeraVez is still 0) and applies the sound preference. Clicking the button, unless BotonStart
 * is set, wipes again and fades to black while Update fades the music and then loads scene 0.
 * Borrar deletes all preferences, restores defaults, writes fresh 20-slot level arrays through
 * PlayerPrefsX and asks every level and planet selector in the scene to recheck its lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BorrarPlayerPref : MonoBehaviour,IPointerClickHandler
{
    private int PrimeraVez;
    private int SonidoOn;

    public LoadPlanetFinal ScriptPlanetaFinal;
	public bool BotonStart;
    private float tparamAudio;
	private float tparam = 0f;
    public Image FundidoNegro;
    private bool Fundido = false;
    public AudioSource AudioJuego;
    protected ScoreAcumuladoScript ScriptScore;
	  	
	// Use this for initialization
    void Awake()
    {
        ScriptScore = FindObjectOfType(typeof(ScoreAcumuladoScript)) as ScoreAcumuladoScript;
        // GetInt returns 0 for a missing key, so a fresh install counts as a first run; Borrar
        // then stores 1.
        PrimeraVez = PlayerPrefs.GetInt("PrimeraVez");
        if (PrimeraVez == 0)
        {
            // Runs before SonidoOn is read below, so the field is still 0 here and Borrar saves
            // SonidoOn as 0.
            Borrar();
        }


        if (!PlayerPrefs.HasKey("IntroBoss04"))
        {
            PlayerPrefs.SetInt("IntroBoss04", 0);
        }
        
        // A value of 0 means sound on and sets full listener volume; any other value mutes.
        SonidoOn = PlayerPrefs.GetInt("SonidoOn");
        if (SonidoOn == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    void Update()
    {
        // Without an AudioJuego, the fade never advances and the scene never reloads.
        if (Fundido && AudioJuego)
        {
            // At 1.4 per second this reaches 1 after about 0.71 seconds, so scene 0 loads before
            // the 1.5-second image cross-fade completes.
            tparam += Time.deltaTime * 1.4f;
            tparamAudio += Time.deltaTime * 1.4f;
            AudioJuego.volume = Mathf.Lerp(1, 0, tparamAudio);
            if (tparam >= 1f)
            {
                Application.LoadLevel(0);

            }
        }
    }


    public void OnPointerClick(PointerEventData eventData)
    {           
		if(!BotonStart)
		{
			Borrar();
	        Fundido = true;
	        FundidoNegro.CrossFadeAlpha(1f, 1.5f, true);   
        }
    }

    void Borrar()
    {
        // Clears every key, including SonidoOn, which is why the sound setting is written back
        // from the field further down.
        PlayerPrefs.DeleteAll();
        ScriptScore.ReiniciarScore();
        PlayerPrefs.SetInt("Tutorial", 0);
        PlayerPrefs.SetInt("DobleValor", 0);
        PlayerPrefs.SetString("TrajeDot", "Normal");
        PlayerPrefs.SetInt("EstrellasDaily", 0);
        PlayerPrefs.SetInt("PrimeraVez", 1);
        PlayerPrefs.SetInt("Started",0);
        PlayerPrefs.SetInt("SonidoOn",SonidoOn);
        PlayerPrefs.SetInt("TotalMeteoritos", 0);
        PlayerPrefs.SetInt("BitFinal",0);
        PlayerPrefs.SetInt("EscenaIntro", 0);
		PlayerPrefs.SetInt("IntroBoss01",0);
        PlayerPrefs.SetInt("IntroBoss02", 0);
        PlayerPrefs.SetInt("IntroBoss03_01", 0);
        PlayerPrefs.SetInt("IntroBoss03_02", 0);
        PlayerPrefs.SetInt("IntroBoss03_03", 0);
        PlayerPrefs.SetInt("IntroBoss04", 0);
        PlayerPrefs.SetInt("Creditos", 0);
        PlayerPrefs.SetInt("IntroFinal01",0);
        PlayerPrefs.SetInt("IntroFinal02",0);
        PlayerPrefs.SetInt("ActivarDaily",1);
        PlayerPrefs.SetInt("RegaloDaily",0);
	    PlayerPrefs.SetInt("RegaloCompletado",0);
        //BORRAR RANKING
        ArrayList DatosStardust = new ArrayList();
        int DatosScore = 0;
        ArrayList DatosRanking = new ArrayList();
        ArrayList DatosBloqueo = new ArrayList();
        ArrayList DatosPlaneta = new ArrayList();
        ArrayList DatosCorona = new ArrayList();
        ArrayList DatosNivelCompletado = new ArrayList();

        for (int i = 0; i < 20; i++)
        {
            DatosStardust.Add(0);
        }

        for (int i = 0; i < 20; i++)
        {
            DatosRanking.Add("SC");
        }
	  
        for (int i = 0; i < 20; i++)
        {
            DatosPlaneta.Add(false);
        }
        
        for (int i = 0; i < 20; i++)
        {
            DatosBloqueo.Add(false);
        }

        for (int i = 0; i < 20; i++)
        {
            DatosCorona.Add(false);
        }
        
       	for (int i = 0; i < 20; i++)
        {
            DatosNivelCompletado.Add(false);
        }

        // Only the first slot starts true in DatosBloqueo and DatosPlaneta; every other slot is
        // false.
        DatosBloqueo[0] = true;
		DatosPlaneta[0] = true;
        int[] ArrayStardust = new int[20];
        string[] ArrayRanking = new string[20];
        bool[] ArrayBloqueo = new bool[20];
		bool[] ArrayPlaneta = new bool[20];
		bool[] ArrayCorona = new bool[20];
		bool[] ArrayNivelCompletado = new bool[20];
        // ArrayList.CopyTo unboxes each element into the typed array; each list holds exactly 20
        // items, filling its array.
        DatosStardust.CopyTo(ArrayStardust);
        DatosRanking.CopyTo(ArrayRanking);
        DatosBloqueo.CopyTo(ArrayBloqueo);
		DatosPlaneta.CopyTo(ArrayPlaneta);
		DatosCorona.CopyTo(ArrayCorona);
		DatosNivelCompletado.CopyTo(ArrayNivelCompletado);

        PlayerPrefsX.SetIntArray("DatosStardust", ArrayStardust);
        PlayerPrefs.SetInt("DatosScore", DatosScore);
        PlayerPrefsX.SetStringArray("DatosRanking", ArrayRanking);
        PlayerPrefsX.SetBoolArray("DatosBloqueo", ArrayBloqueo);
		PlayerPrefsX.SetBoolArray("DatosPlaneta", ArrayPlaneta);
		PlayerPrefsX.SetBoolArray("DatosCorona", ArrayCorona);
		PlayerPrefsX.SetBoolArray("DatosNivelCompletado", ArrayNivelCompletado);
        
        GameObject[] TodosLosNiveles = GameObject.FindGameObjectsWithTag("Nivel");
        LoadScene[] Nivel = new LoadScene[20];

        // Nivel has 20 slots, so this loop expects no more than 20 objects tagged Nivel; the
        // Planeta loop below has the same limit.
        for (int i = 0; i < TodosLosNiveles.Length; i++)
        {
            Nivel[i] = TodosLosNiveles[i].GetComponent<LoadScene>();
            Nivel[i].ComprobarBloqueo();
        }

        GameObject[] planetaMundo = GameObject.FindGameObjectsWithTag("Planeta");
        LoadPlanet[] Planeta = new LoadPlanet[20];


        for (int i = 0; i < planetaMundo.Length; i++)
        {
            Planeta[i] = planetaMundo[i].GetComponent<LoadPlanet>();
            Planeta[i].ComprobarBloqueo();
        }
        // ScriptPlanetaFinal is optional and is rechecked only when assigned.
        if (ScriptPlanetaFinal)
        {
            ScriptPlanetaFinal.ComprobarBloqueo();
        }
    }
}
