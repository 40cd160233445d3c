/*
 * Shows a level button as locked or unlocked from the PlayerPrefs int stored under the object's
 * own name, and on OnClick loads scene EscenaACargar with a loading animation only when that value
 * is 1.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(clicker))]
public class DesbloquearNivel : MonoBehaviour {
    
    int NivelActivo;
    string Nivel;
    public int EscenaACargar;
    public Image Candado;
	public Text NivelTexto;
	public tk2dSpriteAnimator LoadingSprite;
	// Use this for initialization
	void Start () {
		LoadingSprite.renderer.enabled = false;
        Nivel = this.gameObject.name;
		// A missing key reads as 0, so the level shows as locked.
		NivelActivo = PlayerPrefs.GetInt(Nivel);
        if(NivelActivo == 1)
        {
			Candado.enabled = false;
			NivelTexto.enabled = true;
        }
        else
        {
			Candado.enabled = true;
			NivelTexto.enabled = false;
        }

	}

	void OnClick () 
	{
		if (NivelActivo == 1) {
						LoadingSprite.enabled = true;
						LoadingSprite.renderer.enabled = true;
						Application.LoadLevel (EscenaACargar);	
				}
	}
}
