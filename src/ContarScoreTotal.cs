/*
 * Shows the saved DatosScore value, or 0 if it is absent, under a BEST SCORE heading in the
 * attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContarScoreTotal : MonoBehaviour {

	private Text LabelScore;
	public int  ContadorScore;
	
	private int ScoreGuardado;
	// Use this for initialization
	void Start () {
		
		LabelScore = GetComponent <Text>();
		
		ScoreGuardado= PlayerPrefs.GetInt("DatosScore");
		ContadorScore = ScoreGuardado ;
		LabelScore.text = "BEST SCORE \n"+ContadorScore.ToString ();

	}
}
