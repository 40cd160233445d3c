using UnityEngine;
using System.Collections;

public class InicioBoss3_2 : MonoBehaviour {
public BossWorld3Final ScriptBoss;
public DisparoSelectivoIphone ScriptDisparo;
/// <summary>
/// Stops the player and firing for five seconds, then starts the boss and gives speed 15 and firing
/// back. Each entry by the player starts its own delay.
/// </summary>
void OnTriggerEnter (Collider collider)
{
if (collider.gameObject.tag == "Player")
{
ControlDotIphone ScriptControlDot = collider.gameObject.GetComponent<ControlDotIphone>();
//recordar que en el Update() Dot siempre se mueve,mientras que el BossWorld1 nunca...
ScriptControlDot.Velocidad = 0;
ScriptControlDot.MoverDireccion=Vector3.zero;
ScriptDisparo.ActivarTactil = false;
StartCoroutine(Delay(ScriptControlDot));
}}//Fin del metodo.
IEnumerator Delay(ControlDotIphone ScriptControlDelay){
yield return new WaitForSeconds(5);
ScriptBoss.ComenzarBoss();
ScriptControlDelay.Velocidad = 15;
ScriptDisparo.ActivarTactil = true;
}}
