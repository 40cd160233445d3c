using UnityEngine;
using System.Collections;

/// <summary>
/// Reads weapon choice and ammo upgrades from PlayerPrefs, fires on touches in the right half of
/// the screen, and drains the ammo slider per shot, falling back to weapon 0 when it reaches zero.
/// </summary>
public class DisparoSelectivoIphone : MonoBehaviour {
public Transform PuntoDisparo;
public int NumeroDeArma;
public GameObject[] Armas;
public ArmasEstado PropArmas;
public Transform PuntoDisparo2;
public Transform PuntoDisparo3;
public Transform PuntoDisparoMetralleta;
public ParticleSystem DestelloDisparo;
public tk2dSprite SpriteComplArma;
private UnityEngine.UI.Image GuiArmas;
public tk2dSprite[] GUITexturasArmas;
private tk2dSprite GUITexturaMachine;
//Componentes del slider
private UnityEngine.UI.Slider SliderAmmo;
private SliderAmmo ScriptSlider;
private GameObject CloneFire;
public GameObject ArmaDot;
private tk2dSprite SpriteArmaDot;
public float TiempoDisparo;
protected string TrajeDot;
public AudioClip[] ClipDisparo;
public bool ArmaCompl2;
public bool ArmaCompl3;
private bool PrimeraVez = true;
private RandomizeColorSlider ScriptColor;
private Touch touch;
private AudioSource AudioDisparo;
public bool ActivarTactil = true;
public bool Bloqueo;
public AudioClip ClipBloqueo;
private BreedPool BalaPool;
private BreedPool BalaPoolMetralleta;
private BreedPool BalaPoolMiniMetralleta;
private BreedPool BalaPoolLanzallamas;
protected int CantidadBullets;
public Sprite[] armaDotSprite;
public bool PrimerDisparo = true;

void Awake(){
GuiArmas = GameObject.Find("GuiArma").GetComponent<UnityEngine.UI.Image>();
// The default bullet pool must exist before Start, because Start calls UnspawnAll on it.
Breed.Instance().Create("BalasDot",Armas[0]);
BalaPool = Breed.Instance().Get("BalasDot");
BalaPool.Preload(55);
TrajeDot = PlayerPrefs.GetString("TrajeDot");
SliderAmmo = GameObject.Find("SliderAmmo").GetComponent<UnityEngine.UI.Slider>();
ScriptSlider = SliderAmmo.GetComponent<SliderAmmo>();
ScriptColor = SliderAmmo.GetComponent<RandomizeColorSlider>();

DestelloDisparo.Stop();
if (PlayerPrefs.HasKey("ShopBullet")){
CantidadBullets = PlayerPrefs.GetInt("ShopBullet");}
// A ShopBullet value of 1 adds the second muzzle, 2 adds both; any other value leaves only the
// base muzzle.
if (CantidadBullets==1){ArmaCompl2 = true;}
else if (CantidadBullets==2){ArmaCompl2= true;ArmaCompl3=true;}
ArmaDot.renderer.enabled = false;
AudioDisparo = GetComponent<AudioSource>();
AudioDisparo.clip = ClipDisparo[0];
GuiArmas.sprite = armaDotSprite[0];
}//Fin del metodo.
/// <summary>
/// The weapon is applied one second late, after the extra pools below have been created and
/// preloaded.
/// </summary>
void Start () {	StartCoroutine(Delay());
// Each pool is preloaded and then emptied, so instances exist up front but none stay visible.
BalaPool.UnspawnAll();
Breed.Instance().Create("BalaMetralleta",Armas[2]);
BalaPoolMetralleta = Breed.Instance().Get("BalaMetralleta");
BalaPoolMetralleta.Preload(13);
Breed.Instance().Create("BalaMiniMetralleta",Armas[3]);
BalaPoolMiniMetralleta = Breed.Instance().Get("BalaMiniMetralleta");
BalaPoolMiniMetralleta.Preload(20);
Breed.Instance().Create("BalaLanzallamas",Armas[4]);
BalaPoolLanzallamas = Breed.Instance().Get("BalaLanzallamas");
BalaPoolLanzallamas.Preload(30);
BalaPoolLanzallamas.UnspawnAll();
BalaPoolMetralleta.UnspawnAll();
BalaPoolMiniMetralleta.UnspawnAll();
}//Fin del metodo.
IEnumerator Delay(){
yield return new WaitForSeconds(1);
ActivarArmaActual();
}
/// <summary>
/// Maps the stored shop name to an Armas index, so Armas must hold at least six entries in this
/// order. An unknown name matches no branch and leaves the current weapon in place.
/// </summary>
public void ActivarArmaActual(){
	if (PlayerPrefs.HasKey("ShopWeapon")){
string ArmaSeleccionDot = PlayerPrefs.GetString("ShopWeapon");
if (ArmaSeleccionDot == "Triple"){
PropArmas = Armas[1].GetComponent<ArmasEstado>();
CambiarArma(1);
}
if (ArmaSeleccionDot == "Machine"){
PropArmas = Armas[2].GetComponent<ArmasEstado>();
CambiarArma(2);
}
if (ArmaSeleccionDot == "Spike"){
PropArmas = Armas[3].GetComponent<ArmasEstado>();
CambiarArma(3);
}
if (ArmaSeleccionDot == "FlameThrower"){
PropArmas = Armas[4].GetComponent<ArmasEstado>();
CambiarArma(4);
}
if (ArmaSeleccionDot == "Ball"){
PropArmas = Armas[5].GetComponent<ArmasEstado>();
CambiarArma(5);
}
if (ArmaSeleccionDot == "none"){
PropArmas = Armas[0].GetComponent<ArmasEstado>();
CambiarArma(0);
}}else{PropArmas = Armas[0].GetComponent<ArmasEstado>();
CambiarArma(0);}
}//Fin del metodo.
public void CambiarArmaItem(int ArmaSeleccionada){//En caso de que se muera el jugador o que tenga un accidente,cambio de arma.
PropArmas = Armas[ArmaSeleccionada].GetComponent<ArmasEstado>();//Busco el arma y saco su script.
CambiarArma(ArmaSeleccionada);//Llamo al mpetodo CambiarArma para cambiar la textura y cargar los parametros del arma respectiva.
}
/// <summary>
/// Shifts the lifetime that ControlarProyectilTriple and ControlarPelota pass to Destroy by 0.2
/// seconds per call. Repeated calls add up, and the asset itself is changed.
/// </summary>
public void Tormenta(bool IsArena)
{
	if(IsArena == true)
		PropArmas.ntime -= 0.2f;
	else
		PropArmas.ntime += 0.2f;
}//Fin del metodo.
/// <summary>
/// Index 0 is the base gun with a plain slider; any index above 0 is a special weapon whose ammo
/// starts full at 1. Negative values change nothing.
/// </summary>
public void CambiarArma(int ArmaSeleccionada){//Metodo para cambiar el arma.
if (ArmaSeleccionada == 0)
{
//Es debido a que estoy usando un slider full o vacio.
SliderAmmo.value = 1;
ScriptSlider.ArmaEspecial = false;
ScriptColor.enabled = false;
NumeroDeArma = 0;

PropArmas =  Armas[0].GetComponent<ArmasEstado>();
SpriteArmaDot = ArmaDot.GetComponent<tk2dSprite>();
SpriteArmaDot.spriteId = GUITexturasArmas[0].spriteId;
SpriteArmaDot.gameObject.transform.localScale = GUITexturasArmas[0].gameObject.transform.localScale;
GuiArmas.sprite = armaDotSprite[0];
}//Fin del if
if (ArmaSeleccionada > 0)
{
//Es debido a que estoy usando un slider full o vacio.
SliderAmmo.value = 1;
ScriptSlider.ArmaEspecial = true;//Activo esto,para que le de al slider rapidamente.
SpriteComplArma.gameObject.renderer.enabled = false;
ScriptColor.enabled = true;
//Otra opcion es hacer una interpolacion,iniciando desde su color original....
PropArmas =  Armas[ArmaSeleccionada].GetComponent<ArmasEstado>();//Busco el arma y saco su script.
NumeroDeArma = ArmaSeleccionada;//Actualizo el valor de calculo del arma...
//Cambio la imagen de la pistola.
SpriteArmaDot = ArmaDot.GetComponent<tk2dSprite>();
SpriteArmaDot.spriteId = GUITexturasArmas[ArmaSeleccionada].spriteId;
SpriteArmaDot.gameObject.transform.localScale = GUITexturasArmas[ArmaSeleccionada].gameObject.transform.localScale;
GuiArmas.sprite = armaDotSprite[ArmaSeleccionada];

}//Fin del if
}//Fin del metodo.
/// <summary>
/// Every touch this frame is dispatched, so two fingers on the right half can each fire in the same
/// frame if the cooldown allows.
/// </summary>
void Update () {
if (ActivarTactil)
{
foreach (Touch t in Input.touches)
{touch = t;//Obtengo el Touch.

if (PropArmas.Tipo == ArmasEstado.TiposDisparo.Proyectil)
{//Si selecciono el proyectil
ControlarProyectil();}

if (PropArmas.Tipo == ArmasEstado.TiposDisparo.ProyectilTriple)
{//Si selecciono el proyectil
ControlarProyectilTriple();}

if (PropArmas.Tipo == ArmasEstado.TiposDisparo.Metralleta)
{//Si selecciono el proyectil
ControlarMetralleta();}

if (PropArmas.Tipo == ArmasEstado.TiposDisparo.MiniMetralleta)
{//Si selecciono el proyectil
ControlarMiniMetralleta();}

if (PropArmas.Tipo == ArmasEstado.TiposDisparo.Lanzallamas)
{//Si selecciono el proyectil
ControlarLanzallamas();}

if (PropArmas.Tipo == ArmasEstado.TiposDisparo.Pelota)
{//Si selecciono el proyectil
ControlarPelota();}
}}
}//Fin del metodo.
void ControlarProyectil()
{
if (touch.phase == TouchPhase.Began)
{if (touch.position.x > Screen.width/2)
{if (Time.time > TiempoDisparo)
{if (Bloqueo!=true){
// The first shot resets the stored ShopBullet to 0, so the extra muzzles bought last only for this
// session.
if (PrimerDisparo){PlayerPrefs.SetInt("ShopBullet",0);//Cada vez que el jugador dispare por primera vez,le quito la posibilidad de tener armas extra....en cuyo caso,solo quede la original dot.
		PrimerDisparo = false;}
AudioSource.PlayClipAtPoint(ClipDisparo[0],transform.position);
// The cooldown is set before spawning, so further touches this frame are refused until
// RatioDisparo seconds pass.
TiempoDisparo = Time.time + PropArmas.RatioDisparo;
BalaPool.Spawn(PuntoDisparo.position,Quaternion.identity);
DestelloDisparo.Play();
// The slider stays above 0 on the base gun because ControlarMunicion is never called here, so it
// never switches weapons.
if (SliderAmmo.value >0)
{SliderAmmo.value -=0.045f;}	
if (ArmaCompl2)
{BalaPool.Spawn(PuntoDisparo2.position,Quaternion.identity);
	// PrimeraVez is shared by both extra muzzles, so the extra sprite is shown once, on the first
	// shot that uses either.
	if (PrimeraVez)
	{
	if (TrajeDot=="Normal"){SpriteComplArma.gameObject.renderer.enabled = true;}
	PrimeraVez = false;
	}
}
if (ArmaCompl3)
{BalaPool.Spawn(PuntoDisparo3.position,Quaternion.identity);
	if (PrimeraVez)
	{
	if (TrajeDot=="Normal"){SpriteComplArma.gameObject.renderer.enabled = true;}
	PrimeraVez = false;
	}
}
}else{AudioSource.PlayClipAtPoint(ClipBloqueo,transform.position);}//Fin del if de bloqueo
}//Fin del if
}}//Fin del metodo.
}//Fin del metodo.
public void PintarSpriteCompl(){
if (NumeroDeArma==0)
{if (TrajeDot=="Normal"){SpriteComplArma.gameObject.renderer.enabled = true;}}
}//Fin del metodo.
void ControlarProyectilTriple(){
if (touch.phase == TouchPhase.Began)
{if (touch.position.x > Screen.width/2)
{if (Time.time > TiempoDisparo)
{AudioSource.PlayClipAtPoint(ClipDisparo[0],transform.position);
TiempoDisparo = Time.time + PropArmas.RatioDisparo;
if (SliderAmmo.value >0)
{SliderAmmo.value -=0.03f;}
// All three clones start at the same point; only the vertical velocity (0, +10, -10) spreads them.
GameObject clone1 = Instantiate(Armas[NumeroDeArma], PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
GameObject clone2 = Instantiate(Armas[NumeroDeArma], PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
GameObject clone3 = Instantiate(Armas[NumeroDeArma], PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
DestelloDisparo.Play();
clone1.rigidbody.AddForce (new Vector2(PropArmas.Aceleracion,0), ForceMode.VelocityChange);
clone2.rigidbody.AddForce (new Vector2(PropArmas.Aceleracion,10), ForceMode.VelocityChange);
clone3.rigidbody.AddForce (new Vector2(PropArmas.Aceleracion,-10), ForceMode.VelocityChange);
Destroy(clone1, PropArmas.ntime);
Destroy(clone2, PropArmas.ntime);
Destroy(clone3, PropArmas.ntime);
ControlarMunicion();
}//Fin del if
}}//Fin del metodo.
}//Fin del metodo.
void ControlarMetralleta(){
// Automatic weapons fire while the finger is held (Stationary or Moved), not on Began, so the
// first frame of a touch never fires.
if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
{if (touch.position.x > Screen.width/2)
{if (Time.time > TiempoDisparo)
{AudioSource.PlayClipAtPoint(ClipDisparo[2],transform.position);
TiempoDisparo = Time.time + PropArmas.RatioDisparo;
// At 0.018 per shot, a full slider gives about 56 shots before it empties.
if (SliderAmmo.value >0){SliderAmmo.value -=0.018f;}
BalaPoolMetralleta.Spawn(PuntoDisparo.position,Quaternion.identity);
DestelloDisparo.Play();
ControlarMunicion();
}//Fin del if
}}//Fin del metodo.
}//Fin del metodo.
void ControlarMiniMetralleta(){
if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
{if (touch.position.x > Screen.width/2)
{if (Time.time > TiempoDisparo)
{AudioSource.PlayClipAtPoint(ClipDisparo[3],transform.position);
if (SliderAmmo.value >0){SliderAmmo.value -=0.01f;}
TiempoDisparo = Time.time + PropArmas.RatioDisparo;
DestelloDisparo.Play();
BalaPoolMiniMetralleta.Spawn(PuntoDisparoMetralleta.position,Quaternion.identity);
ControlarMunicion();}//Fin del if
}}//Fin del metodo.
}//Fin del metodo.
void ControlarLanzallamas(){
if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
{if (touch.position.x > Screen.width/2)
{if (Time.time > TiempoDisparo)
{if (audio.isPlaying == false){audio.clip = ClipDisparo[1];audio.Play();}
if (SliderAmmo.value >0){SliderAmmo.value -=0.004f;}
TiempoDisparo = Time.time + PropArmas.RatioDisparo;
BalaPoolLanzallamas.Spawn(PuntoDisparo.position,Quaternion.identity);
ControlarMunicion();}//Fin del if
}}//Fin del metodo.
// Lifting the finger on the right half stops that same source and puts the default clip back into
// it.
if (touch.phase == TouchPhase.Canceled|| touch.phase == TouchPhase.Ended)
{if (touch.position.x > Screen.width/2)
{AudioDisparo.clip = ClipDisparo[0];
AudioDisparo.loop = false;
AudioDisparo.Stop();
}}//Fin del metodo.
}//Fin del metodo.
void ControlarPelota(){
if (touch.phase == TouchPhase.Began)
{if (touch.position.x > Screen.width/2)
{if (Time.time > TiempoDisparo)
{AudioSource.PlayClipAtPoint(ClipDisparo[4],transform.position);
TiempoDisparo = Time.time + PropArmas.RatioDisparo;
if (SliderAmmo.value >0)
{SliderAmmo.value -=0.2f;}
GameObject clone = Instantiate(Armas[NumeroDeArma], PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
DestelloDisparo.Play();
// The ball grows by 10 on each axis over one second while it moves at a constant speed.
iTween.ScaleAdd(clone.gameObject, iTween.Hash("amount",new Vector3(10,10,10),
"time",1,			
"easetype","linear"));
clone.rigidbody.velocity = new Vector2(PropArmas.Aceleracion,0);
Destroy(clone, PropArmas.ntime);
ControlarMunicion();
}//Fin del if
}}//Fin del metodo.
}//Fin del metodo.
/// <summary>
/// Checks for an exact 0. The slider's lower bound, if it is 0, clamps repeated subtractions to
/// that value, so this triggers once ammo runs out.
/// </summary>
void ControlarMunicion(){
if (SliderAmmo.value == 0){
CambiarArma(0);
// Resets the stored choice so the next ActivarArmaActual also gives the base weapon.
PlayerPrefs.SetString("ShopWeapon","none");
if (ArmaCompl2 || ArmaCompl3)
	{
	if (TrajeDot == "Normal")
	{SpriteComplArma.gameObject.renderer.enabled = true;}
	}
}//Fin del if
}//Fin del metodo.
}
