/*
 * At start, deactivates every object tagged Camara so no menu screen shows.
 */
using UnityEngine;

public class ActivarCamaraInicial : MonoBehaviour 
{
	public GameObject[] Camaras;	
	
	void Start () 
	{
		Camaras = GameObject.FindGameObjectsWithTag("Camara");
		
		for(int i=0; i < Camaras.Length; i++)
		{
			Camaras[i].active = false;
		}
	}
}
