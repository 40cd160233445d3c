/*
 * Closes the shop: a click deactivates this button's parent object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Holoville.HOTween;

public class SalirShop : MonoBehaviour, IPointerClickHandler {


	public void OnPointerClick (PointerEventData eventData) 
	{
		transform.parent.gameObject.SetActive(false);
	}
}
