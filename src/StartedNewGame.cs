/*
 * Switches the menu to the galaxy view, both on Awake and on click, by hiding the origin and
 * showing the header and destination. ActivarCamaraGalaxia then enables the glow script for quit
 * buttons and makes the overlay transparent for start buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StartedNewGame : MonoBehaviour,IPointerClickHandler {
	
	public Graphic CamaraOrigen;
	public Graphic CamaraDestino;
	public GameObject CamaraCabecera;
	public bool IsStart;
	public bool IsQuit;
	public ActivarBrilloPlaneta ScriptBrillo;
	
	public Image FundidoNegro;
	private int PrefStarted;
	
	public Text LabelStarted;

	private bool Fundido=false;

	// Use this for initialization
	void Awake () {

		CamaraOrigen.gameObject.SetActive(false);
		CamaraCabecera.SetActive(true);
		// Awake only enables the destination component, while a click activates its GameObject.
		CamaraDestino.enabled=true;

		ActivarCamaraGalaxia();
		
	}
	public void OnPointerClick (PointerEventData eventData){
		CamaraOrigen.gameObject.SetActive(false);
		CamaraDestino.gameObject.SetActive(true);
		CamaraCabecera.SetActive(true);

		ActivarCamaraGalaxia();
		
	}
	



	
	void OnClick(){
	
	}
	


	void ActivarCamaraGalaxia(){


		if(IsQuit){
		ScriptBrillo.enabled=true;
		}

		if(IsStart){

			// Alpha 0 makes the overlay fully clear.
			FundidoNegro.color=new Color(1,1,1,0);

			}
	}
}
