/*
 * Shows a simpler results panel for reward stages. HacerEstadistica takes the stardust count from
 * ManejadorNiveles and refreshes the on-screen counter. With Trigger 0 it also activates the stats
 * and end-button cameras. The panel's entry animation runs after a 0.5 second wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class EstadisticasRewards : MonoBehaviour{
	public int Score;

	public GameObject CamaraEstadisticas;
	public GameObject CamaraBotonFin;

	public int Stardust;
	public int Vidas;
	public int NivelGuardarDatos;
	public bool Regalo;
	public int NumStartdustTotal = 50;

	private ScoreAcumuladoScript ScriptScore;
	private int Nivel;
	private float SegundosRestantes;
	private Transform MyTransform;

	void Start(){
		MyTransform = transform;
		
	}

	void OnTriggerEnter(){
		HacerEstadistica(0);
	}

	public void HacerEstadistica (int Trigger){
		StartCoroutine(AnimarPanel());
		Stardust = GameObject.Find("ManejadorNiveles").GetComponent<ManejadorNiveles>().Stardust;

		if (Trigger == 0) {
			CamaraEstadisticas.SetActive(true);
			CamaraBotonFin.SetActive(true);
		}
		if(FindObjectOfType(typeof(ContadorStardust))){
			ContadorStardust scriptstardust = FindObjectOfType(typeof(ContadorStardust)) as ContadorStardust;
			scriptstardust.ActualizarStardust(true);
		}
		EscribirTexto();
	}

	IEnumerator AnimarPanel(){
		yield return new WaitForSeconds(0.5f);
		CamaraEstadisticas.GetComponent<AnimarMenu>().AnimarInicio();
	}

	public void AddStardust(){
		// Raises only this component's count; the next HacerEstadistica call replaces it with the
		// ManejadorNiveles value.
		Stardust++;
	}

	void OnLevelWasLoaded(int Level) {
		Nivel =  Level;
		
	}
		

	void EscribirTexto(){


	}

}
