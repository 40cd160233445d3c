using UnityEngine;
using UnityEngine.UI;

public class ContarScoreTotal : MonoBehaviour {

	private Text LabelScore;
	public int  ContadorScore;
	
	private int ListaScore;
	// Use this for initialization
	void Start () {
		
		LabelScore = GetComponent <Text>();
		
		// A missing key reads as 0.
		ListaScore= PlayerPrefs.GetInt("DatosScore");
		ContadorScore = ListaScore ;
		LabelScore.text = "BEST SCORE \n"+ContadorScore.ToString ();

	}
}
