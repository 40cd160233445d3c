/*
 * Rocks a planet back and forth around z. iTween adds a rotation of Angulo degrees, left or right
 * depending on SentidoIzquierda, over Tiempo seconds with sine easing and pingpong looping.
 */
using UnityEngine;
using System.Collections;

public class RotacionPlanetas : MonoBehaviour
{
		Hashtable HsRotacionPlaneta = new Hashtable ();
		public int Angulo = 40;
		public float Tiempo = 7.0f;
		public bool SentidoIzquierda = true;

		/// <summary>
		/// The hash is built in Awake so it is complete when Start passes it to iTween.
		/// </summary>
		void Awake ()
		{
				//rotar el planeta de manera entrecruzada
				if (SentidoIzquierda) {

						HsRotacionPlaneta.Add ("amount", new Vector3 (0, 0, Angulo));

				} else {

						HsRotacionPlaneta.Add ("amount", new Vector3 (0, 0, -Angulo));
				}

				HsRotacionPlaneta.Add ("time", Tiempo);
				HsRotacionPlaneta.Add ("easetype", "easeinoutsine");
				HsRotacionPlaneta.Add ("looptype", "pingpong");
		}

		void Start ()
		{
				//agregar rotacion
				iTween.RotateAdd (gameObject, HsRotacionPlaneta);
		}

		void Update ()
		{
		}
}
