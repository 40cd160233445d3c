using UnityEngine;

public class rotar : MonoBehaviour
{
		private Transform MyTransform;
		public bool Reloj = true;
		public float VelocidadRotacion = 0.3f; // Velocity of rotation

		void Awake ()
		{
				//obtener transform
				MyTransform = transform;
		}

		void Update ()
		{
				// Reloj picks the direction. Either way 30 * 0.3 gives 9 degrees per second.
				if (Reloj) {



						// Rotates the transform
						MyTransform.Rotate (new Vector3 (0f, 0f, 30) * Time.deltaTime * VelocidadRotacion);

				} else {

						// Rotates the transform
						MyTransform.Rotate (new Vector3 (0f, 0f, -30) * Time.deltaTime * VelocidadRotacion);
				}
		}
}
