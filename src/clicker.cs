using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns a click on this object into the OnClick message that the object's own scripts answer.
/// </summary>
public class clicker : MonoBehaviour, IPointerClickHandler {

	public void OnPointerClick(PointerEventData eventData)
	{
		SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
