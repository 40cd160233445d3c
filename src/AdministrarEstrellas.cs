/*
 * Shows a saved grade as three star images: OnEnable finds the child images Estrella1 to
 * Estrella3, then ActivarEstrella colors them by the grade stored for this level, so it must run
 * after enabling.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdministrarEstrellas : MonoBehaviour {



	private Image Estrella1;
	private Image Estrella2;
	private Image Estrella3;
	public Sprite starGrey;
	public Sprite starColor;

	public int NivelGuardarDatos;

	void OnEnable () {

		Estrella1 = transform.FindChild ("Estrella1").GetComponent<Image> ();
		Estrella2 = transform.FindChild ("Estrella2").GetComponent<Image> ();
		Estrella3 = transform.FindChild ("Estrella3").GetComponent<Image> ();
		}


	public	void ActivarEstrella() {
		
		string[]PerfilDatos= new string[20];
		// The loaded array replaces the 20-slot one, so NivelGuardarDatos must be a valid index
		// into what was saved.
		PerfilDatos = PlayerPrefsX.GetStringArray ("DatosRanking");

		// A null entry makes all stars grey; a non-null text other than SC, B, A or A+ leaves the
		// sprites as they were.
		if (PerfilDatos [NivelGuardarDatos] != null) {
			if (PerfilDatos [NivelGuardarDatos] == "SC") {

				Estrella1.sprite = starGrey;
				Estrella2.sprite = starGrey;
				Estrella3.sprite = starGrey;


			} 
			if (PerfilDatos [NivelGuardarDatos] == "B") {

				Estrella1.sprite = starColor;
				Estrella2.sprite = starGrey;
				Estrella3.sprite = starGrey;

			} if (PerfilDatos [NivelGuardarDatos] == "A") {

				Estrella1.sprite = starColor;
				Estrella2.sprite = starColor;
				Estrella3.sprite = starGrey;

			} if (PerfilDatos [NivelGuardarDatos] == "A+") {

				Estrella1.sprite = starColor;
				Estrella2.sprite = starColor;
				Estrella3.sprite = starColor;

			} 
		} else {
			Estrella1.sprite = starGrey;
			Estrella2.sprite = starGrey;
			Estrella3.sprite = starGrey;

		}

	}



}
