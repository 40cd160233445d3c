/*
 * Runs the player's death sequence: Dead hides the ship, spawns a death effect and halves time
 * scale. A normal death then opens the statistics screen with a high-pass sound and freezes time.
 * A final death marks the planet done, fades in a red light, waits, fades to black and loads a
 * scene. Update drives both fades from one shared tparam counter, which each fade resets to zero
 * when it finishes.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class DibujadorCorazonesInterlude : MonoBehaviour {
	
    public GameObject CamaraEstadisticas;
    public AudioClip DieSound;
    AudioListener AudioCamara;
    public GameObject ObjetosMorir;
    public GameObject PrefabMorir;
	public ControlNave ScriptControlNave;
	public tk2dSprite LuzRojaSprite;
	public UnityEngine.UI.Image FundidoNegroSprite;
	float tparam;
	float Alpha;
	bool LuzRoja;
	bool FundidoNegro;
	public int NivelPlaneta;
	public int EscenaACargar = 20;
	AudioHighPassFilter ScriptAudioHigh;

	void Awake()
	{
		ScriptAudioHigh = GameObject.Find ("CamaraDot").GetComponent<AudioHighPassFilter>();
		AudioCamara = GameObject.Find ("CamaraDot").GetComponent<AudioListener> ();
	}

    public void Dead(bool IsFinal)
    {
		if (!IsFinal) 
		{
			AudioSource.PlayClipAtPoint (DieSound, transform.position);
			GameObject.Find ("Pause").GetComponent<UnityEngine.UI.Image> ().enabled = false;
			ScriptControlNave.enabled = false;
			Instantiate (PrefabMorir, ScriptControlNave.gameObject.transform.position, Camera.main.transform.rotation);
			Time.timeScale = 0.5f;
			ScriptControlNave.gameObject.SetActive (false);
			StartCoroutine (Delay ());
		} else {
			AudioSource.PlayClipAtPoint (DieSound, transform.position);
			GameObject.Find ("Pause").GetComponent<UnityEngine.UI.Image> ().enabled = false;
			ScriptControlNave.enabled = false;
			Instantiate (PrefabMorir, ScriptControlNave.gameObject.transform.position, Camera.main.transform.rotation);
			Time.timeScale = 0.5f;
			ScriptControlNave.gameObject.SetActive (false);
			StartCoroutine (DelayFinal ());
		}
    }

	IEnumerator Delay()
	{
		// WaitForSeconds counts scaled time, so at the 0.5 time scale set in Dead this lasts about
		// 1.4 real seconds.
		yield return new WaitForSeconds(0.7f);
		DestruirDot();

	}

	IEnumerator DelayFinal()
	{
		LuzRoja = true;
		var ListaPlanet = new bool[20];
		ListaPlanet = PlayerPrefsX.GetBoolArray ("DatosPlaneta");
		// NivelPlaneta must be a valid index into the array stored under DatosPlaneta.
		ListaPlanet[NivelPlaneta] = true;
		PlayerPrefsX.SetBoolArray ("DatosPlaneta", ListaPlanet);
		yield return new WaitForSeconds(0.7f);
		
		
	}

	void Update()
	{
		if (LuzRoja) 
		{
			// deltaTime is scaled, so at time scale 0.5 tparam reaches 1 after 0.5 game seconds,
			// about one real second.
			tparam += Time.deltaTime * 2;
			Alpha = Mathf.Lerp(0f, 1, tparam);
			LuzRojaSprite.color = new Color (1f, 1f, 1f, Alpha);
			if(tparam >= 1)
			{
				LuzRoja = false;
				StartCoroutine(CargarEscena());
				// Restoring normal time right after starting CargarEscena makes its 1.5 second
				// wait and the black fade run at normal speed.
				Time.timeScale = 1f; 
				tparam = 0f;
				Alpha = 0f;
			}
		}

		if(FundidoNegro)
		{
			tparam += Time.deltaTime * 2;
			AlphaFundido = Mathf.Lerp(0f, 1, tparam);
			FundidoNegroSprite.color = new Color(FundidoNegroSprite.color.r, FundidoNegroSprite.color.g, FundidoNegroSprite.color.b, AlphaFundido);

			if(tparam >= 1)
			{
				tparam = 0f;
				Application.LoadLevel(EscenaACargar);
				FundidoNegro = false;
			}
		}
	}

	float AlphaFundido;

	IEnumerator CargarEscena()
	{
		int IsIntro = PlayerPrefs.GetInt("IntroBoss03_03");
		// GetInt returns 0 for a missing key, so only a stored 1 moves the target scene on, for
		// example from 20 to 21.
		if(IsIntro == 1)
		{
			EscenaACargar++;
		}
		yield return new WaitForSeconds(1.5f);
		FundidoNegro = true;
	}
	
    void DestruirDot()
    {
		ScriptAudioHigh.enabled = true;
        EstadisticaBonus ScriptEstadisticaBonus = GameObject.Find("FinEscena").GetComponent<EstadisticaBonus>();
		// Both tweens use time-scale-independent updates, so they keep running after time scale is
		// set to 0 at the end of this method.
		HOTween.To (ScriptAudioHigh, 1.0f, new TweenParms ().Prop ("cutoffFrequency", 3000).UpdateType (UpdateType.TimeScaleIndependentUpdate));

		HOTween.To (ScriptAudioHigh, 1.0f, new TweenParms ().Prop ("highpassResonaceQ", 5).UpdateType (UpdateType.TimeScaleIndependentUpdate));
		CamaraEstadisticas.SetActive(true);
        CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
        AdministrarEstrellas ScriptAdministrarEstrellas = CamaraEstadisticas.GetComponent<AdministrarEstrellas>();
        ScriptAdministrarEstrellas.ActivarEstrella(); //LLAMAMOS A ESTA FUNCION PARA PODER ACTIVAR LOS SPRITES

        ObjetosMorir.SetActive(true);
        ScriptEstadisticaBonus.HacerEstadistica(1);
        Time.timeScale = 0f;
		AudioCamara.enabled = false;
		
		
    }
}
