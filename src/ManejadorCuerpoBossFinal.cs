using UnityEngine;

public class ManejadorCuerpoBossFinal : MonoBehaviour {
//Variables para efectos de Sonido...
public bool IsJaw = true;
public bool IsHide = true;
public AudioClip GolpeHierro;
public SmoothMoves.BoneAnimation SpriteBoss;
public HealthBoss3Final ScriptEnemigo;
public BossWorld3Final ScriptBoss;
//Variables aleatorias,con construccion lógica.
private int ContadorToques;
/// <summary>
/// Only ArmaDot-tagged hits count, and only while the part is exposed. Each hit takes 10 health.
/// </summary>
void OnTriggerEnter(Collider collision){
if (collision.gameObject.tag== "ArmaDot" && IsHide!=true)
{
SpriteBoss.FlashBoneColor("head", Color.white, 12, Color.red, 1.0f, 0.2f, 1, true);
if (IsJaw){SpriteBoss.FlashBoneColor("Jaw", Color.white, 12, Color.red, 1.0f, 0.2f, 1, true);}
ScriptEnemigo.ControlarSaludBoss(10);
ContadorToques ++;
// On exactly the 35th hit the final behaviour starts once, and hiding the part stops any further
// counting.
if (ContadorToques == 35){ScriptBoss.ComportamientoFinal();IsHide = true;  IsJaw = false;}//Pequeño efecto.
}//Fin de validar el arma...
}}//Fin del script....
