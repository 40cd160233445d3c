/*
 * A pointer click on this object, through the EventSystem, hides its parent object; Start and
 * OnClick are empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;


[RequireComponent(typeof(clicker))]
public class DesactivarDaily : MonoBehaviour,IPointerClickHandler {

	void Start () {
	
	}

	void OnClick () 
	{
	}

	 public void OnPointerClick(PointerEventData eventData)
    {
		
		transform.parent.gameObject.SetActive (false);
    }
}
