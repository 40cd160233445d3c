/*
 * Slides a panel along local x with iTween, ignoring time scale. It slides in on Start unless
 * Galaxia is set, in which case AnimarInicio is left to callers. The Renacer argument does not
 * change the slide.
 */
using UnityEngine;

public class AnimarPowerUp : MonoBehaviour
{
	

		public bool Galaxia;
		public float PosX = -8;
		public float PosXVuelta;

		void Start ()
		{
		
				if (!Galaxia) {

						AnimarInicio ();
				}
		}


		public void AnimarInicio ()
		{
		
				iTween.MoveTo (gameObject, iTween.Hash ("x", PosX, "time", 0.3f, "easetype", "easeoutquad", "islocal", true, "ignoretimescale", true));
		}
	

		public void AnimarVuelta (bool Renacer)
		{
		
				iTween.MoveTo (gameObject, iTween.Hash ("x", PosXVuelta, "time", 0.2f, "easetype", "easeoutquad", "islocal", true, "ignoretimescale", true));
		}
}
