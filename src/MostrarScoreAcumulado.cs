/*
 * On Awake, copies the AcumulacionScore total into this tk2d text mesh and commits it so it is
 * drawn.
 */
using UnityEngine;

public class MostrarScoreAcumulado : MonoBehaviour {

	ScoreAcumuladoScript ScriptScore;
	tk2dTextMesh TextoScore;

	void Awake () {

		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
	
		TextoScore=GetComponent<tk2dTextMesh>();
		TextoScore.text=ScriptScore.ScoreAcumulado.ToString();
		TextoScore.Commit();
	}
}
