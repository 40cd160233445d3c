/*
 * Holds a static reference to the most recently awakened instance, plus static origin and
 * destination camera objects.
 */
using UnityEngine;

public class CamaraActivaBotonSalir : MonoBehaviour
{

		[HideInInspector]
		public static CamaraActivaBotonSalir instance;

		public bool isGalaxy;

		public static GameObject camaraOrigen;
		public static GameObject camaraDestino;

		void Awake ()
		{

				instance = this;
		}
}
