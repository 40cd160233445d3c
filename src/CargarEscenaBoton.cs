/*
 * A UI button that, on its first click, picks a scene index from saved progress. Over the next 50
 * frames it fades the FundidoNegro overlay in and the CamaraDot music out, then saves that index
 * and loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CargarEscenaBoton : MonoBehaviour , IPointerClickHandler{
	
	public int NivelACargar;
	private bool Fundido;
	public Image FundidoNegro;
	private float tparam;
	private float tparamAudio;
	private AudioSource AudioJuego;
	public bool IsContinuar;
	public bool NextBoss;
	public bool BossFinal;
	public enum EscenaIntro
	{
		Nada,
		IntroBoss01,
		IntroBoss02,
		IntroBoss03_01,
		IntroBoss03_02,
		IntroBoss03_03,
		IntroBoss04
	}

	public EscenaIntro Intro;
	private ScoreAcumuladoScript ScriptScore;

	private bool Pulsado;
	public bool IsCreditos;
	public bool InterludeFinal;
	public bool IsBonus;
	public int TotalUnlock;
	// Use this for initialization
	void Awake () {
		AudioJuego = GameObject.Find ("CamaraDot").GetComponent<AudioSource> ();

		if (!IsCreditos) {
			ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();		
		}

	}
	
	// Update is called once per frame
	private float alpha;
	void Update () {
		if (Fundido) {
			tparam+=0.02f;
			tparamAudio+=0.5f;
			alpha = Mathf.Lerp (0.0f, 1.0f, tparam);
			AudioJuego.volume= Mathf.Lerp (1.0f, 0.0f, tparam);
			FundidoNegro.color = new Color (FundidoNegro.color.r, FundidoNegro.color.g, FundidoNegro.color.b, alpha);
			if(tparam >= 1){
				//Dar el tutorial como realizado
				if(!PlayerPrefs.HasKey("DotInmune"))
				{
					PlayerPrefs.SetInt("DotInmune",1);
				}
				FundidoNegro.gameObject.SetActive(false);
				Fundido=false;
				Time.timeScale = 1.0f;
				// Scene 1 is loaded, not NivelACargar; the chosen index is left under the
				// NivelACargar preference, and the BalasAux and ShopBullet keys are reset to 0.
				PlayerPrefs.SetInt("NivelACargar",NivelACargar);
				//Quitar POWERUP AL COMENZAR
				PlayerPrefs.SetInt("BalasAux",0);
				PlayerPrefs.SetInt("ShopBullet",0);

				Application.LoadLevel(1);
			}
		}
	}

	public void OnPointerClick (PointerEventData eventData){
		// Pulsado makes later clicks do nothing, so the score reset and the index changes happen
		// only once.
		if (!Pulsado) {
			Pulsado = true;
			Fundido=true;	
			if(!IsContinuar && !IsCreditos)
			{
				if(ScriptScore)
				ScriptScore.ReiniciarScore();
			}
			//Control de Boss
				if(!BossFinal){
						if(IsBonus)
						{
							int TotalEstrellas= PlayerPrefs.GetInt("TotalEstrellas");

							Debug.Log(TotalEstrellas);

							// With fewer stars than TotalUnlock, the target becomes scene 2.
							if(TotalEstrellas<TotalUnlock)
							{
								NivelACargar=2;

							}

						}
						else if(NextBoss)
						{
							// The intro's enum name is the preference key. If it holds 1,
							// NivelACargar advances by one (for example 12 becomes 13), except for
							// IntroBoss04, which goes to 29.
							int IntroPassed= PlayerPrefs.GetInt(Intro.ToString());
							if(IntroPassed==1)
							{
								if(Intro!=CargarEscenaBoton.EscenaIntro.IntroBoss04)
								{
									NivelACargar++;
								}
								else
								{
									NivelACargar=29;
								}
							}
						}
				}
			else
			{
				// For the final boss it counts completed entries among the first 20. With credits
				// unlocked, 5 or more completed entries go to scene 31 and fewer go to scene 2;
				// with credits locked, NivelACargar is kept.
				int TotalWorldPassed=0;
				bool[] ListaNivelCompletado= new bool[20];
				ListaNivelCompletado = PlayerPrefsX.GetBoolArray("DatosNivelCompletado");
				for(int i=0; i<20 ; i ++)
				{
					if(ListaNivelCompletado[i])
					TotalWorldPassed++;
					
				}
				int CreditosUnloced= PlayerPrefs.GetInt("Creditos");
				if(TotalWorldPassed>=5 && CreditosUnloced==1)
				{
					NivelACargar=31;
				}
				else if(CreditosUnloced==1)
				{
					NivelACargar=2;
				}
			}

		}
	}
	
}
