using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagerCameraIntro : MonoBehaviour {
public bool SpriteMovimiento = false;
public List<EstructuraCutScene> spritesEscena;
public static ManagerCameraIntro instance;
private UnityEngine.UI.Image spriteFondoNegro;
private int indice = 0;
private bool finEscena =false;
/// <summary>
/// The enumerator is kept so LoadNextLevelCoroutine can stop this same instance, including when a
/// skip happens partway through.
/// </summary>
private IEnumerator StartIntro;
private UnityEngine.UI.Image imagenPrincipal;
public string nombreEscena;

void Awake(){
instance = this;
spriteFondoNegro = GameObject.Find("FondoNegro").GetComponent<UnityEngine.UI.Image>();
imagenPrincipal = GameObject.Find("ImagenPrincipal").GetComponent<UnityEngine.UI.Image>();
StartIntro = StartIntroCorutina();
}//Fin del metodo...
void Start () {
FadeOutCamera();
StartCoroutine(StartIntro);}
/// <summary>
/// Each entry is shown, held for tiempoRetardo (twice for SpecialSprite), then faded to the
/// backdrop for 2 seconds. The list must not be empty.
/// </summary>
IEnumerator StartIntroCorutina(){
while (!finEscena)//Mientras no termine la secuencia de Imagenes....
{
imagenPrincipal.sprite = spritesEscena[indice].spriteCutScene;//Coloco la siguiente imagen...
if (spritesEscena[indice].tipoComportamiento == EstructuraCutScene.Comportamientos.AddGameObject)
for (int i=0;i<spritesEscena[indice].spriteConComportamiento.Length;i++){spritesEscena[indice].spriteConComportamiento[i].SetActive(true);}//Actico los Gameobject de cada imagen,en caso que lo tenga.
else if (spritesEscena[indice].tipoComportamiento == EstructuraCutScene.Comportamientos.SpecialSprite)
{//Espero unos instantes y luego coloco la segunda imagen del sprite....
yield return new WaitForSeconds(spritesEscena[indice].tiempoRetardo);//Tiempo fijo de espera
imagenPrincipal.sprite = spritesEscena[indice].spriteEspecial;//Coloco el sprite especial...
}//Fin del código
yield return new WaitForSeconds(spritesEscena[indice].tiempoRetardo);//Espero a que termine de mostrarse la escena....
FadeInCamera();//Ejecuto el método de Fade in...desaparece la escena actual...
yield return new WaitForSeconds(2);//Espero a que termine la fade in...
if (spritesEscena[indice].tipoComportamiento == EstructuraCutScene.Comportamientos.AddGameObject)
for (int i=0;i<spritesEscena[indice].spriteConComportamiento.Length;i++){spritesEscena[indice].spriteConComportamiento[i].SetActive(false);}//Desactivo los Gameobject de cada imagen,en caso que lo tenga y ejecuto la siguiente imagen.
// The end is found by the index of the last entry.
finEscena = (indice == spritesEscena.Count-1)?true:false;//Valido que todavía asigno el ultimo valor para saber si termino o continuar...
if (!finEscena)//Si todavía no llego a su fin,ejecuto el FadeOut para seguir con la intro...
FadeOutCamera();//Ejecuto el método de fadeOut...aparece la escena que lleva asignada.
// indice is increased after FadeOutCamera, so the backdrop colour comes from the entry that is
// ending, not the one about to show.
indice++;

}//Fin del while
StartCoroutine(LoadNextLevelCoroutine());//Siguiente escena...
}//Fin del método
public void FadeOutCamera(){//Metodo para que aparezca la imagen...
if (spritesEscena[indice].tipoComportamiento == EstructuraCutScene.Comportamientos.ChangeBackgroundRed)
spriteFondoNegro.color = Color.red;//Tendra un fondo rojo.
else if (spritesEscena[indice].tipoComportamiento == EstructuraCutScene.Comportamientos.ChangeBackgroundWhite)
spriteFondoNegro.color = Color.white;//Tendra un fondo blanco.
else
spriteFondoNegro.color = Color.black;//Sino,tendra un fondo negro.
// The alpha fade ignores Time.timeScale, so it still runs while the game is paused.
spriteFondoNegro.CrossFadeAlpha(0,2,true);//Ejecuto la animacion gradual del desaparecimiento...lo oculto...
}//Fin del método
public void FadeInCamera(){//Metodo para que desaparezca la imagen...
if (spritesEscena[indice].tipoComportamiento == EstructuraCutScene.Comportamientos.ChangeBackgroundRed)
spriteFondoNegro.color = Color.red;//Tendra un fondo rojo.
else if (spritesEscena[indice].tipoComportamiento == EstructuraCutScene.Comportamientos.ChangeBackgroundWhite)
spriteFondoNegro.color = Color.white;//Tendra un fondo blanco.
else
spriteFondoNegro.color = Color.black;//Sino,tendra un fondo negro.
spriteFondoNegro.CrossFadeAlpha(1,2,true);//Ejecuto la animacion gradual del aparecimiento...lo hago aparecer...
}//Fin del método
public void LoadNextLevel(){StartCoroutine(LoadNextLevelCoroutine());}//Fin del método....
IEnumerator LoadNextLevelCoroutine(){
StopCoroutine(StartIntro);//Paro de manejar los Sprites de Manera Simultanea...
AudioSource audioJuego = GetComponent<AudioSource>();
float timer = 0;
// Find only returns active objects, so this needs Skip to still be active when called.
GameObject.Find("Skip").SetActive(false);//Desactivo el boton Skip...
// Music fades over 2 seconds (timer grows at 0.5 per second), matching the 2-second backdrop fade.
spriteFondoNegro.CrossFadeAlpha(1,2,true);
while(timer < 1)
{
  audioJuego.volume = Mathf.Lerp(1,0,timer);
  timer += Time.deltaTime*0.5f;
    yield return new WaitForEndOfFrame();
}
// A per-scene flag: the first run loads nombreEscena, later runs go to MainMenu.
int Activo = PlayerPrefs.GetInt(Application.loadedLevelName);
if (Activo == 1)//Si el tutorial ya se cargo,solo cargo el menu principal.
nombreEscena = "MainMenu";
else//Sino,actualizo el contador y cargo el Tutorial...
{
PlayerPrefs.SetInt(Application.loadedLevelName,1);
}
Application.LoadLevel(nombreEscena);//Cargo la escena...
}//Fin del método que cambia lentamente la transparencia del audio....
}
