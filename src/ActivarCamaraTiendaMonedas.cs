/*
 * Switches to or from the coin shop. With Tienda set, it hides the origin screen, shows the coin
 * shop and sets up ActivarCamaraTienda and the Salir button's ActivarCamara so their later clicks
 * start from here. Otherwise it reverses the swap.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActivarCamaraTiendaMonedas : MonoBehaviour, IPointerClickHandler 
{
	protected Text LabelCabecera;
	public GameObject CamaraOrigenTienda2;
	public GameObject CamaraDestinoTienda2;
	protected ActivarCamara CamaraSalirSiguiente;
	public ActivarCamaraTienda ScriptCamaraTienda;
	public bool Tienda;

	void Start ()
	{
		LabelCabecera = GameObject.Find("LabelCabecera").GetComponent<Text>();
		CamaraSalirSiguiente = GameObject.Find("Salir").GetComponent<ActivarCamara>();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		ActivarCamaraGalaxia();	
	}

	public void ActivarCamaraGalaxia ()
	{		
		if(Tienda)
		{
			// The shop button's TiendaMonedas path deactivates this coin shop screen and then
			// changes its origin to PanelGalaxia.
			ScriptCamaraTienda.CamaraOrigen = CamaraDestinoTienda2;
			ScriptCamaraTienda.TiendaMonedas = true;
			CamaraOrigenTienda2.SetActive(false);
			CamaraDestinoTienda2.SetActive(true);
			LabelCabecera.text = "SHOP";
			CamaraSalirSiguiente.llenarMainMenu = false;
			CamaraSalirSiguiente.IsStardust = false;
			CamaraSalirSiguiente.IsTienda = true;			
		}
		else
		{
			CamaraOrigenTienda2.SetActive(true);
			CamaraSalirSiguiente.IsStardust = true;
			CamaraDestinoTienda2.SetActive(false);
		}		
	}
}
