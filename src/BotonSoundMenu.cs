/*
 * Toggles and shows the mute state stored in the SonidoOn preference, where 0 means sound on and 1
 * means muted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotonSoundMenu : MonoBehaviour, IPointerClickHandler
{
	private int SonidoOn;
	private Image SpriteSound;
	
	public Sprite sonidoOniconSprite;
	public Sprite sonidoOFFiconSprite;

	void Start ()
	{
		SpriteSound = GetComponent<Image> ();
		// A missing key reads as 0, so a first launch shows the sound-on icon.
		SonidoOn = PlayerPrefs.GetInt ("SonidoOn");
		if (SonidoOn == 0) {
			SpriteSound.sprite= sonidoOniconSprite;	
		} else {
			SpriteSound.sprite= sonidoOFFiconSprite;
		}
		
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		// The toggle starts from the stored value, not from the cached field.
		SonidoOn = PlayerPrefs.GetInt ("SonidoOn");
		if (SonidoOn == 0) {
			AudioListener.volume = 0.0f;
			SonidoOn = 1;
			SpriteSound.sprite = sonidoOFFiconSprite;
		} else {
			AudioListener.volume = 1.0f;
			SonidoOn = 0;
			SpriteSound.sprite = sonidoOniconSprite;
		}
		PlayerPrefs.SetInt ("SonidoOn", SonidoOn);
	}

}
