using UnityEngine;

public class EnemyHealthIphone : MonoBehaviour {
public GameObject Explosion;
public int SaludMaxima = 300;
public int SaludActual = 300;
public GameObject Jefe;
private BossIphone ScriptBoss;
public AudioClip SonidoExplosionBoss;
// Use this for initialization
void Start () {}
// Update is called once per frame
void Update () {ControlarSaludBoss(0);}
public void ControlarSaludBoss(int QuitarSalud){
SaludActual -= QuitarSalud;
if(SaludActual<1){SaludActual = 0;
AudioSource.PlayClipAtPoint(SonidoExplosionBoss, transform.position);
Instantiate(Explosion,transform.position, Quaternion.identity);
Destroy(gameObject);}
if (SaludActual >SaludMaxima){SaludActual = SaludMaxima;}
// This clamp runs after SaludActual has been limited by the old maximum.
if (SaludMaxima<1){SaludMaxima = 1;}
// At 250 or below the boss is moved from behaviour 1 to 2 only once, because the check requires
// behaviour 1.
if (SaludActual <= 250){
ScriptBoss = Jefe.GetComponent<BossIphone>();
if (ScriptBoss.Comportamiento == 1){
float MiTiempo = Time.timeSinceLevelLoad + 1.5f;
ScriptBoss.CambiarComportamiento(2,MiTiempo);}//Fin del if de la transformacionando boss.)
}}//Fin del metodo.
}
