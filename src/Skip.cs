/*
 * Skips the intro: a click loads the next level and hides this button's image.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Skip : MonoBehaviour, IPointerClickHandler {


	public void OnPointerClick (PointerEventData eventData) 
	{
		ManagerCameraIntro.instance.LoadNextLevel();
		GetComponent<UnityEngine.UI.Image>().enabled=false;
	}
	
}
