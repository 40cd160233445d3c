/*
 * Moves the object after ActivarMeteorito is called, blending its speed from SpeedInicial to
 * SpeedFinal horizontally and from YInicial to YFinal vertically.
 */
using UnityEngine;

public class MoveMeteoritoTormenta : MonoBehaviour
{
	
		public float SpeedInicial;
		public float SpeedFinal;
		public float YInicial;
		public float YFinal;
		bool TormentaArena;	
		float tparam;
		public bool IsActive;
		float PosX;
		float PosY;
		Transform MyTransform;
	
	
		// Use this for initialization
		void Start ()
		{
				MyTransform = transform;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (IsActive) {
						// tparam grows by 0.2 per second, so the blend reaches its end values
						// after 5 s. Mathf.Lerp clamps, so the speed then stays at SpeedFinal and
						// YFinal.
						tparam += Time.deltaTime * 0.2f;
						PosX = Mathf.Lerp (SpeedInicial, SpeedFinal, tparam);
						PosY = Mathf.Lerp (YInicial, YFinal, tparam);
						MyTransform.Translate (new Vector2 (PosX, PosY) * Time.deltaTime);
						if (tparam == 1f) {
								IsActive = false;
						}
		
				}
		}
		public void ActivarMeteorito ()
		{
				Debug.Log ("Activo");
				IsActive = true;
		}
}
