/*
 * A click deactivates the origin camera object and activates the destination one. With IsStart
 * set, it also makes the fade image fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActivarOtrasCamaras : MonoBehaviour,IPointerClickHandler
{
		public GameObject CamaraOrigen;
		public GameObject CamaraDestino;

		public bool IsStart;
		public bool IsQuit;

		public Image FundidoNegro;

		public bool Gear;



		void Awake ()
		{
		}


		public void OnPointerClick (PointerEventData eventData)
		{
				
				ActivarCamaraGalaxia ();
		}

		private void ActivarCamaraGalaxia ()
		{
				//apagar camara 
				if (IsQuit) {
			
						CamaraOrigen.gameObject.SetActive (false);

				} else {
			
						CamaraOrigen.SetActive (false);
				}

				//activar camara 
				if (!Gear) {
			
						CamaraDestino.SetActive (true);
			
				} else {
			
						CamaraDestino.SetActive (true);
				}


				if (IsStart) {
			
						// Alpha 0 hides the fade image, so it does not cover the destination view.
						FundidoNegro.color = new Color (1, 1, 1, 0);
			
				}


		}
}
