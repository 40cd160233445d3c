/*
 * Pauses the game 0.3 seconds after this panel starts; clicking the button restores normal time
 * and hides the parent panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class SalirPowerUp : MonoBehaviour, IPointerClickHandler {

	// Use this for initialization
	void Start () {
		StartCoroutine(Delay());
	}
	
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.3f);
		Time.timeScale=0;
	}
	
	public void OnPointerClick (PointerEventData eventData)
	{
		Time.timeScale=1;
		transform.parent.gameObject.SetActive(false);
	}
}
