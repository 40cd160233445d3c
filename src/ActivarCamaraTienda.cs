using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActivarCamaraTienda : MonoBehaviour, IPointerClickHandler 
{	
	protected Text LabelCabecera;
	public GameObject CamaraOrigen;
	public GameObject CamaraDestinoTienda1;	
	protected ActivarCamara CamaraSalirSiguiente;
	public bool Tienda;
	public bool TiendaMonedas;

	void Start ()
	{
		LabelCabecera = GameObject.Find("LabelCabecera").GetComponent<Text>();
		// LabelCabecera and Salir must exist and be active when Start runs.
		CamaraSalirSiguiente = GameObject.Find("Salir").GetComponent<ActivarCamara>();
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		ActivarCamaraGalaxia();	
	}

	void ActivarCamaraGalaxia ()
	{		
		LabelCabecera.text = "STARDUST";
		
		// On the first entry, the exit button's origin screen is hidden and its menu flags
		// cleared, so exit leads back through the shop. After that, only IsTienda is flagged.
		if(Tienda == false)
		{
			GameObject CamaraTempOrigen = CamaraSalirSiguiente.CamaraOrigen.gameObject; //guarada temporalmente la cámara que entró a la tienda
			CamaraTempOrigen.SetActive(false);
			CamaraSalirSiguiente.IsMenuPrincipal = false;
			CamaraSalirSiguiente.llenarMainMenu = false;
			CamaraSalirSiguiente.IsTienda = false;			
			Tienda = true;
		}
		else
		{
			CamaraSalirSiguiente.IsTienda = true;
		}		
		
		if(TiendaMonedas)
		{	
			// Looked up before anything is hidden, since GameObject.Find returns only active
			// objects.
			GameObject CamaraTempOrigen = GameObject.Find("PanelGalaxia"); //guarada temporalmente la cámara que entró a la tienda
			CamaraOrigen.SetActive(false);			
			CamaraOrigen = CamaraTempOrigen; //resuelve el problema del botón que cambia de camara a la hora de que se vuelve de la tienda de monedas
			TiendaMonedas = false;						
			CamaraDestinoTienda1.gameObject.SetActive(true);
		}
		else
		{	
			CamaraOrigen.SetActive(false);
			CamaraDestinoTienda1.SetActive(true);
			CamaraDestinoTienda1.SetActive(true);	
			// The exit button will go back to the screen that opened the shop.
			CamaraSalirSiguiente.CamaraDestino = CamaraOrigen;
			CamaraSalirSiguiente.IsMenuPrincipal = false;
			CamaraSalirSiguiente.llenarMainMenu = false;			
			CamaraSalirSiguiente.IsMenuPrincipal = false;	
			CamaraSalirSiguiente.IsStardust = true;		
		}		
	}
}
