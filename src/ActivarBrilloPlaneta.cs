using UnityEngine;
using UnityEngine.UI;

public class ActivarBrilloPlaneta : MonoBehaviour
{
		int TotalPlanet;

		public Image[] BrilloPlaneta;

		// Use this for initialization
		void Start ()
		{
		
				ActivarEnable ();
		}

		void ActivarEnable ()
		{
				//activar codigo
				enabled = true;
		
		}

		void OnEnable ()
		{
				//apagar todos los brillos de planetas
				for (int i = 0; i < BrilloPlaneta.Length; i++) {
			
						BrilloPlaneta [i].enabled = false;
				}
				//traer datos
				bool[] dataArray = new bool[20];
				// Entries run true up to the first false. With 0 to 2 true and 3 false,
				// TotalPlanet becomes 2.
				dataArray = PlayerPrefsX.GetBoolArray ("DatosPlaneta");

				//buscar total de true en planet
				for (int i = 0; i < dataArray.Length; i++) {
			
						//si planet es igual a false
						if (!dataArray [i]) {
				
								//colocar valor en numero de levels
								TotalPlanet = i - 1;
								break;
						}
			
				}
		
				//si no tiene, siempre debe estar encendido el primero
				if (TotalPlanet <= 0) {
			
						BrilloPlaneta [0].enabled = true;
				} else {
		
						BrilloPlaneta [TotalPlanet].enabled = true;
				}
	
		}
}
