/*
 * Spins the object around z at 30 × VelocidadRotacion degrees per second, which is 9 degrees per
 * second at the default 0.3. It spins only while a camera sees it, and becoming visible also
 * switches rotation on.
 */
using UnityEngine;

public class RotarMeteorito : MonoBehaviour
{
		private Transform MyTransform;
		public bool RotacionActivada;
		public float VelocidadRotacion = 0.3f; // Velocity of rotation

		void Awake ()
		{
				//obtener transform
				MyTransform = transform;
		}

		void Update ()
		{
				if (RotacionActivada) {
			
						// Rotates the transform
						MyTransform.Rotate (new Vector3 (0f, 0f, 30) * Time.deltaTime * VelocidadRotacion);
				}
		}

		public void ActivarRotacion ()
		{

				RotacionActivada = true;
		}

		void OnBecameVisible ()
		{
		
				enabled = true;
				ActivarRotacion ();
		}

		void OnBecameInvisible ()
		{

				enabled = false;
		}
}
