/*
 * Finds the Player-tagged object at Start, so QuitarControles works only after that; it then turns
 * off touch input for moving and firing, clears the move direction and sets speed to 8.
 */
using UnityEngine;

public class Final : MonoBehaviour {
private GameObject Dot;
// Use this for initialization
void Start () {Dot = GameObject.FindGameObjectWithTag("Player");}
public void QuitarControles(){
ControlDotIphone ScriptControl = Dot.GetComponent<ControlDotIphone>();
DisparoSelectivoIphone ScriptArma = Dot.GetComponent<DisparoSelectivoIphone>();
ScriptControl.ActivarTactil = false;
ScriptControl.Velocidad = 8;
ScriptControl.MoverDireccion = Vector3.zero;
ScriptArma.ActivarTactil = false;
}}//Fin de la clase...
