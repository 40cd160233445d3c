/*
 * At Start, shows or hides PlanetaFinal and its children from the saved DatosPlaneta flag at
 * NivelDatos; index 0 always counts as unlocked.
 */
using UnityEngine;

public class LoadPlanetFinal : MonoBehaviour {

	public GameObject PlanetaFinal;
	public int NivelDatos;

	void Start () {

		ComprobarBloqueo();		
	}	


	public void ComprobarBloqueo(){

		bool[] BloqueosPlaneta= new bool[20];

		
		BloqueosPlaneta= PlayerPrefsX.GetBoolArray("DatosPlaneta");
		
		BloqueosPlaneta[0]=true;
		
		if(BloqueosPlaneta[NivelDatos]){
			PlanetaFinal.SetActiveRecursively(true);
			
			}
		else{
			PlanetaFinal.SetActiveRecursively(false);
			
			}
		
		}
	
}
