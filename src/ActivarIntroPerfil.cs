/*
 * Shows a scene button as locked or open from a PlayerPrefs int stored under the scene's name. A
 * click on an open button fades the screen to black and the game audio to silence, then loads that
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActivarIntroPerfil : MonoBehaviour,IPointerClickHandler
{
		public Image FundidoNegro;

		float tparam;

		bool Fundido;

		public string NombreEscena; 
		int EscenaActiva;

		public AudioSource AudioJuego;

		public Sprite SpriteBloqueado;
		public Image SpriteCandado;

		void Start ()
		{
		
				EscenaActiva = PlayerPrefs.GetInt (NombreEscena);

				// A stored 0 means locked, so the lock sprite replaces the button image and the
				// padlock is shown.
				if (EscenaActiva == 0) {
			
						//activar sprite de blqoueado
						GetComponent<Image> ().sprite = SpriteBloqueado;

						//activar sprite candado
						SpriteCandado.enabled = true;
			
				} else {
			
						SpriteCandado.enabled = false;
						GetComponent<Image> ().enabled = true;
				}
		}

		/// <summary>
		/// Only a stored value of exactly 1 reacts to clicks. Other nonzero values show the button
		/// open, but a click does nothing.
		/// </summary>
		public void OnPointerClick (PointerEventData eventData)
		{
		
				//si es igual a 1
				if (EscenaActiva == 1) {
			
						//activar fundido a negro
						Fundido = true;
			
						FundidoNegro.CrossFadeAlpha (1, 1, true);
				}
		}

	
		// Update is called once per frame
		void Update ()
		{

				if (Fundido) {
			
						// At 1.4 per second, tparam reaches 1 after about 0.71 s, so the volume
						// reaches zero and the scene loads before the one-second image fade
						// completes.
						tparam += Time.deltaTime * 1.4f;
			
						AudioJuego.volume = Mathf.Lerp (1, 0, tparam);
			
						if (tparam >= 1) {
				
								Fundido = false;
				
								Application.LoadLevel (NombreEscena);
				
						}
			
				}
		}
}
