/*
 * At Start, shows the score saved under "DatosScore" in the attached Text; if that key was never
 * saved, PlayerPrefs.GetInt gives 0, so the label shows 0.
 */
using UnityEngine;

public class GuiHighScore : MonoBehaviour {
UnityEngine.UI.Text LabelScore;
public int ContadorScore = 0;
private int ScoreGuardado = 0;
// Use this for initialization
void Start () {
LabelScore = GetComponent<UnityEngine.UI.Text>();
ScoreGuardado =  PlayerPrefs.GetInt("DatosScore");
ContadorScore = ScoreGuardado;
LabelScore.text = ContadorScore.ToString();
}}
