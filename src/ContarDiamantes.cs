/*
 * Shows in the attached Text how many entries of the saved DatosNivelCompletado bool array are
 * true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContarDiamantes : MonoBehaviour {

	private Text LabelDiamantes;
	/// <summary>
	/// It is not reset in Start, so the count adds onto any inspector value.
	/// </summary>
	public int  ContadorDiamantes;
	
	private bool[] ListaNivelCompletado = new bool[20];
	// Use this for initialization
	void Start () {
		
		LabelDiamantes = GetComponent <Text>();

		ListaNivelCompletado = PlayerPrefsX. GetBoolArray ("DatosNivelCompletado");

		for (int i=0; i< ListaNivelCompletado.Length; i++) {
		
			// Counts completed levels among the stored entries.
			if (ListaNivelCompletado[i])
					ContadorDiamantes++;
		
		
		}
		LabelDiamantes.text = ContadorDiamantes.ToString ();

	}
}
