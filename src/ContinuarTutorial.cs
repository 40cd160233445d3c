using UnityEngine;
using UnityEngine.UI;

public class ContinuarTutorial : MonoBehaviour
{

		public float PosX = -8;
		public bool IsTutorial3;
		Touch touch;
		public Transform GuiTutorial;

		public AudioClip ClipCerrarMenu;

		public ControlDotIphone ScriptControlDot;
		public DisparoSelectivoIphone ScriptDisparo;

		void Update ()
		{
		
				if (Input.touchCount == 0) return;
				touch = Input.GetTouch (0);
				// Only the tutorial 3 panel reacts to taps on the right half of the screen.
				if (IsTutorial3) {
				if (touch.phase == TouchPhase.Began) {
						if (touch.position.x > Screen.width / 2) {


								// Marks the tutorial as seen. The left-half close below does not
								// store this.
								PlayerPrefs.SetInt ("Tutorial", 1);

								//sonido animar menua abajo
								AudioSource.PlayClipAtPoint (ClipCerrarMenu, transform.position);
								//activar timescale
								Time.timeScale = 1;
								//se activa el pause
								GameObject.Find ("Pause").GetComponent<Image> ().enabled = true;
								//activar interacion
								ScriptDisparo.ActivarTactil = true;
								ScriptControlDot.ActivarTactil = true;
								//destruir el menu de esquinas
								DestroyObject (GuiTutorial.gameObject);
								//desactivar boton derecho
								gameObject.SetActive (false);
						}
				}
				}
		
				// A left-half tap closes the tutorial on any panel. Both paths restore timeScale,
				// pause and input before removing the menu.
				if (touch.phase == TouchPhase.Began) {
						if (touch.position.x < Screen.width / 2) {

								//sonido animar menua abajo
								AudioSource.PlayClipAtPoint (ClipCerrarMenu, transform.position);
								//activar timescale
								Time.timeScale = 1;
								//se activa el pause
								GameObject.Find ("Pause").GetComponent<Image> ().enabled = true;
								//activar interacion
								ScriptDisparo.ActivarTactil = true;
								ScriptControlDot.ActivarTactil = true;
								//destruir el menu de esquinas
								DestroyObject (GuiTutorial.gameObject);
								//desactivar boton derecho
								gameObject.SetActive (false);
						}
				}
		}
}
