/*
 * Slides a menu along local x with iTween, ignoring time scale so it still moves while the game is
 * paused. A final menu pauses the game when shown. Closing without Renacer calls
 * ScriptResume.DelayResume once the slide finishes.
 */
using UnityEngine;

public class AnimarMenu : MonoBehaviour
{

		public float PosX = -8;
		public float PosXVuelta;

		public Resume ScriptResume;
		public bool IsFinal;


		public void AnimarInicio ()
		{

				iTween.MoveTo (gameObject, iTween.Hash ("x", PosX, "time", 0.3f, "easetype", "easeoutquad", "islocal", true, "ignoretimescale", true));

				if (IsFinal) {
				
						Time.timeScale = 0;
				}
		}

		public void AnimarVuelta (bool Renacer)
		{

				if (!Renacer) {
			
						iTween.MoveTo (gameObject, iTween.Hash ("x", PosXVuelta, "time", 0.2f, "easetype", "easeoutquad", "islocal", true, "ignoretimescale", true, "oncomplete", "DevolverLlamada"));
				} else {
			
						iTween.MoveTo (gameObject, iTween.Hash ("x", PosXVuelta, "time", 0.2f, "easetype", "easeoutquad", "islocal", true, "ignoretimescale", true));
				}
		}

		void DevolverLlamada ()
		{

				ScriptResume.DelayResume ();
		}
}
