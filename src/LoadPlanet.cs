/*
 * Drives a planet button on the galaxy menu. Start finds the header label and the ActivarCamara on
 * "Salir", then calls ComprobarBloqueo. ComprobarBloqueo decides locked or unlocked from the saved
 * DatosPlaneta flags and the star total, and sets the lock, star icons, tint and label to match. A
 * click on an unlocked, non-bonus planet swaps to its camera and rewires the exit button to come
 * back. A click on a locked planet shows how many stars are needed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class LoadPlanet : MonoBehaviour,IPointerClickHandler {
	
	protected Text LabelCabecera;
	public Text LabelPlaneta;
	public Image Candado;
	public Image Estrellas;
	public bool Islocked=true;
	public Text LabelEstrellas;

	protected Image SpritePlaneta;
	public int NivelDatos;
	

	public Color coloralpha;

	public int EstrellasUnlock;


	public GameObject CamaraOrigen;
	public GameObject CamaraDestino;
	public string TextoBloqueado;
	protected ActivarCamara CamaraSalirSiguiente;

	public string TextoDesbloqueado;

	public GameObject PanelEstrellasRestantes;
	public Text textEstrellasRestantes;


	private bool NivelDesbloqueado;
	public bool IsBonus;

	void Start () {
		LabelCabecera=GameObject.Find("LabelCabecera").GetComponent<Text>();
		CamaraSalirSiguiente=GameObject.Find("Salir").GetComponent<ActivarCamara>();
		SpritePlaneta=GetComponent<Image>();
		ComprobarBloqueo();
	}	
	
	public void ComprobarBloqueo(){
		bool[] BloqueosPlaneta= new bool[20];
		int TotalEstrellas = PlayerPrefs.GetInt("TotalEstrellas");
		// The freshly made array is replaced by the returned one, so NivelDatos must fall inside
		// the stored array's length.
		BloqueosPlaneta = PlayerPrefsX.GetBoolArray("DatosPlaneta");
		
		// Index 0 counts as unlocked whatever was saved.
		BloqueosPlaneta[0]=true;
		
		
		// Both conditions must hold: with EstrellasUnlock 30 and 25 stars, a flagged planet still
		// stays locked.
		if(BloqueosPlaneta[NivelDatos] && TotalEstrellas >= EstrellasUnlock){
			if(Candado){
				Candado.enabled=false;
				}
			// Candado and Estrellas may be left unset, but when Estrellas is set, LabelEstrellas
			// is expected to be set too.
			if(Estrellas){
				Estrellas.enabled=false;
				LabelEstrellas.enabled=false;
				}
			SpritePlaneta.color= new Color(1,1,1,1);
			Islocked=false;
			// The unlocked branch only recolours the label, while the locked branch replaces its
			// text with TextoBloqueado.
			LabelPlaneta.color=coloralpha;
			NivelDesbloqueado=true;
		}
		else {
			if(Candado){
				Candado.enabled=true;
				}
			if(Estrellas){
				Estrellas.enabled=true;
				LabelEstrellas.enabled=true;
				}
			SpritePlaneta.color= new Color(0.5f,0.5f,0.5f,1);
			Islocked=true;
			LabelPlaneta.text=TextoBloqueado;
			NivelDesbloqueado=false;
			}
		
		}

	public void OnPointerClick (PointerEventData eventData){
		
		if(NivelDesbloqueado && !Islocked && !IsBonus){
			LabelCabecera.text=LabelPlaneta.text;
			CamaraOrigen.SetActive(false);
			CamaraDestino.SetActive(true);
			
			// The exit button now leads from the destination camera back to the origin, reversing
			// this click.
			CamaraSalirSiguiente.CamaraOrigen = CamaraDestino;
			CamaraSalirSiguiente.CamaraDestino = CamaraOrigen;
			CamaraSalirSiguiente.IsMenuPrincipal=false;
			CamaraSalirSiguiente.llenarMainMenu=false;
			GameObject.Find("BotonTienda").GetComponent<ActivarCamaraTienda>().Tienda=false;
		}
		else if (!NivelDesbloqueado){
			PanelEstrellasRestantes.SetActive(true);
			textEstrellasRestantes.text="You need "+EstrellasUnlock+" stars to unlock this planet";
			}
		
		}


}
