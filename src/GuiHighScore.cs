using UnityEngine;

public class GuiHighScore : MonoBehaviour {
UnityEngine.UI.Text LabelScore;
public int ContadorScore = 0;
private int ListaScore = 0;
// Use this for initialization
void Start () {
LabelScore = GetComponent<UnityEngine.UI.Text>();
// Returns 0 when no score has been saved.
ListaScore =  PlayerPrefs.GetInt("DatosScore");
ContadorScore = ListaScore;
LabelScore.text = ContadorScore.ToString();
}}
