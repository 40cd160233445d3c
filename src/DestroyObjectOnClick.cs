/*
 * Destroys the GameObject assigned to ObjetoDestruir when this UI element is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class DestroyObjectOnClick : MonoBehaviour,IPointerClickHandler {

	public GameObject ObjetoDestruir;


	public void OnPointerClick( PointerEventData eventData )
	{
		Destroy(ObjetoDestruir);
	}
}
