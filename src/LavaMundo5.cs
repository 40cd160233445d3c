using UnityEngine;
[RequireComponent (typeof(AudioSource))]
public class LavaMundo5 : MonoBehaviour {
/// <summary>
/// tparam goes from 0 to 1 over one second of frame time and sets the head's alpha.
/// </summary>
private float tparam;
private float Alpha;
public tk2dAnimatedSprite[] CuerpoLava;
private tk2dSpriteSync CabezaLava;
protected bool LanzaLava = false;
public AudioClip AudioCabeza;
public AudioClip AudioCuerpo;
protected AudioSource source;
void Start () {CabezaLava = GetComponent<tk2dSpriteSync>();
// The head starts fully transparent and fades in only after the object first becomes visible to a
// camera.
CabezaLava.color = new Color(1,1,1,0);}//Desactivo la visibilidad.
void OnBecameVisible(){//Obtengo su componente Sprite i  Inicio las animaciones.
CabezaLava = GetComponent<tk2dSpriteSync>();
LanzaLava = true;
source = GetComponent<AudioSource>();
source.clip = AudioCabeza;
source.Play();
}//Fin del metodo
void Update () {
//Realizo una interpolacion para que aparezca el sprite de la Cabeza de Lava de manera suavizada...
if (LanzaLava)
{
  tparam += Time.deltaTime;
  Alpha = Mathf.Lerp(0,1,tparam);
 CabezaLava.color = new Color(1,1,1,Alpha);
// Desactivar la interpolacion y Activar las piedras.
if (tparam >=1)//Cuando temrine la interpolacion,se desactiva para que no se repita
{tparam=0;//Reseteo la variable para poder volverla a usar.
LanzaLava = false;//Desactivo esta
source.clip = AudioCuerpo;
source.Play();
for (int i=0;i<CuerpoLava.Length;i++)
{
CuerpoLava[i].gameObject.renderer.enabled = true;
CuerpoLava[i].Play();
}//Activo la visibilidad de los fragmentos Rocosos..
}//Fin del metodo
}//Fin del if de validacion.
}}
