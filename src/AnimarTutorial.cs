using UnityEngine;
using UnityEngine.UI;

public class AnimarTutorial : MonoBehaviour
{
		public float PosX = -8;
		public float PosXVuelta;

		public bool IsFinal;

		public GameObject BotonContinuar;
		float Tiempo;
		bool Started;
		public bool GUI2;

		public AudioClip ClipCerrarMenu;

		public ControlDotIphone ScriptControlDot;
		public DisparoSelectivoIphone ScriptDisparo;


		public void Start ()
		{		//coger tiempo inicial
				// Uses the real clock so the one-second delay still passes while timeScale is 0.
				Tiempo = Time.realtimeSinceStartup + 1.0f;
				//desactivar interacion 
				ScriptDisparo.ActivarTactil = false;
				ScriptControlDot.ActivarTactil = false;
				//no se puede pausar
				GameObject.Find ("Pause").GetComponent<Image> ().enabled = false;
				// Started gates Update, so touches are ignored until a second after Start.
				Started = true;

		}

		void Update ()
		{

				//si puede funcionar y ya paso un segundo
				if (Started) {
			
						// Tutorials 1 and 2 go idle after the delay. Only GUI2 waits for a touch
						// or Space to close.
						if (Tiempo < Time.realtimeSinceStartup) {
				
								//tutorial 1 y 2
								if (!GUI2) {
										//se desactiva el script en los siguientes momentos
										Started = false;

								} else {
										//si se presiona el dedo o la barra
										if (Input.touchCount > 0 || Input.GetKey (KeyCode.Space)) {


												//sonido animar menua abajo
												AudioSource.PlayClipAtPoint (ClipCerrarMenu, transform.position);
												//activar timescale
												Time.timeScale = 1;
												//activar interacion
												ScriptDisparo.ActivarTactil = true;
												ScriptControlDot.ActivarTactil = true;
												//se activa el pause
												GameObject.Find ("Pause").GetComponent<Image> ().enabled = true;
									
												//destruir objeto
												DestroyObject (gameObject, 0.3f);
												// Hidden at once and destroyed 0.3 s later, so
												// Update stops and this close cannot run twice.
												gameObject.SetActiveRecursively (false);
										}
								}
						}
				}
		}


}
