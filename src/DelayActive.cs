using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DelayActive : MonoBehaviour
{
		public int tiempoRetardo;
		public bool autoDestroy;
		public int tiempoDestroy = 1;

		/// <summary>
		/// Start runs as a coroutine: hidden for tiempoRetardo seconds, shown, then hidden after
		/// tiempoDestroy if autoDestroy.
		/// </summary>
		IEnumerator Start ()
		{
				//apagar el objeto
				GetComponent<Image> ().enabled = false;
				//esperar determinado tiempo 
				yield return new WaitForSeconds (tiempoRetardo);
				//prender objeto
				GetComponent<Image> ().enabled = true;

				//ocultar objeto despues de haber aparecido
				if (autoDestroy) {
				
						// WaitForSeconds uses scaled time, so these waits stall while timeScale is
						// 0.
						yield return new WaitForSeconds (tiempoDestroy);
						//apagar objeto
						GetComponent<Image> ().enabled = false;
				}
				
		}
	
}
