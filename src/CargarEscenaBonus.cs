/*
 * Opens a level from a click when the attached LoadPlanet is unlocked; Update separately fades the
 * music out once Fundido is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CargarEscenaBonus : MonoBehaviour, IPointerClickHandler {

	public int NivelACargar;

	public Image FundidoNegro;
	private float tparam;
	public AudioSource AudioJuego;
	public bool Fundido;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Fundido) {
			// At 0.02 per frame, tparam reaches 1 after 50 frames, and then NivelACargar is stored
			// and scene 0 loads.
			tparam+=0.02f;
			AudioJuego.volume= Mathf.Lerp (1.0f, 0.0f, tparam);
			if(tparam >= 1){
				Fundido=false;
				Time.timeScale = 1.0f;
				PlayerPrefs.SetInt("NivelACargar",NivelACargar);
				Application.LoadLevel(0);
			}
		}
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		// LoadPlanet must be on the same object as this button.
		LoadPlanet ScriptPlanet = GetComponent<LoadPlanet>();
		if (!ScriptPlanet.Islocked) {
			FundidoNegro.CrossFadeAlpha(1,1.0f,true);
			Application.LoadLevel(NivelACargar);
		}
	}
}
