/*
 * Handles clicks on the object the shop scripts find as "Salir", switching which menu screen is
 * active and setting the header label. Its flags and CamaraDestino are also written by
 * ActivarCamaraTienda and ActivarCamaraTiendaMonedas, so the path a click takes depends on which
 * screen was opened last.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActivarCamara : MonoBehaviour, IPointerClickHandler 
{
	public bool IsQuit;	
	protected Text LabelCabecera;
	public GameObject CamaraOrigen;
	public GameObject CamaraDestino;
	public GameObject CamaraItemTienda;
	public GameObject CamaraItemStardust;
	public bool IsStart;
	public bool IsMenuPrincipal = true;
	public bool llenarMainMenu;
	protected GameObject CamaraMenuPrincipal;
	public GameObject CamaraGalaxia;
	public ActivarBrilloPlaneta ScriptBrillo;		
	public Image FundidoNegro;
	public bool Gear;
	public bool IsStardust;
	public bool IsTienda;

	void Awake ()
	{
		LabelCabecera = GameObject.Find("LabelCabecera").GetComponent<Text>();		
		// Keeps the inspector-set destination so OnPointerClick can restore it after the shop
		// scripts overwrite CamaraDestino.
		CamaraMenuPrincipal = CamaraDestino;
	}

	public void OnPointerClick(PointerEventData eventData)
	{

		if(llenarMainMenu)
		{
			CamaraDestino = CamaraMenuPrincipal; //Llena la variable de la cámara origen y destino en el planeta luego de usar la tienda o ya estaba
			CamaraOrigen = CamaraGalaxia;
			IsMenuPrincipal = true;
			llenarMainMenu = false;
		}

		ActivarCamaraGalaxia();	
	}

	void ActivarCamaraGalaxia ()
	{
		if(IsMenuPrincipal) //Cámara de origen menú principal
		{
			CamaraDestino.SetActive(true);
			CamaraOrigen.SetActive(false);
			transform.parent.gameObject.SetActive(false);			
			// Returning here skips the IsStart fade below.
			return;
		}
		else //Cámara de origen item tienda
		{
			if(IsStardust)
			{
				CamaraItemStardust.SetActive(false);				
			}
			
			if(IsTienda)
			{								
				CamaraItemTienda.SetActive(false);
				CamaraItemStardust.SetActive(true);
				IsTienda = false;
				IsMenuPrincipal = false;
				LabelCabecera.text = "STARDUST"; //Titulo
				
				// If IsStardust was false on entry, both flags end true, so the next click hides
				// the stardust screen and runs this branch again.
				if(IsStardust == false)
				{
					IsStardust = true;
					IsTienda = true;
				}				
			}
			else
			{
				LabelCabecera.text = "GALAXY";//Titulo
				CamaraOrigen.SetActive(false);
				CamaraDestino.SetActive(true);				
				// Makes the next click first restore the main-menu origin and destination.
				llenarMainMenu = true;
			}	
			
			// Resets the shop button so its next click takes its Tienda path with the galaxy
			// screen as origin.
			if(GameObject.Find("BotonTienda"))
			{
				ActivarCamaraTienda ScriptTienda = GameObject.Find("BotonTienda").GetComponent<ActivarCamaraTienda>();
				ScriptTienda.Tienda = true; 
				ScriptTienda.CamaraOrigen = CamaraGalaxia;
				ScriptTienda.TiendaMonedas = false;
			}			
		}		
		if(IsStart) //Si es al principio del juego
		{
			FundidoNegro.color = new Color(1f,1f,1f,0f);	//Transparencia
		}
	}	
}
