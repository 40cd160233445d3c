/*
 * Stores a store index and a price string, and calls ActualizarLabel once at Start.
 */
using UnityEngine;

public class RecuperarDatosStoreKit : MonoBehaviour {
	public int IndiceStore;
	public string ValorDolar;

	// Use this for initialization
	void Start () {
	ActualizarLabel();
	}

	public void ActualizarLabel(){
	
	}
}
