/*
 * A clickable arrow that asks the scene's ShopWeaponPowerUp to switch its current item, passing
 * true for Derecha and false for Izquierda.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CambiarItemPowerUp : MonoBehaviour , IPointerClickHandler {

	public DireccionEnum Direccion;
	protected ShopWeaponPowerUp ScriptShop;

	public enum DireccionEnum{
		Derecha,
		Izquierda
	}
	
	// Use this for initialization
	void Start () {
	// Takes the first ShopWeaponPowerUp found, which must exist before any click.
	ScriptShop = FindObjectOfType(typeof(ShopWeaponPowerUp)) as ShopWeaponPowerUp;

	}

	public void OnPointerClick (PointerEventData eventData)
	{
		if (Direccion == DireccionEnum.Derecha) {
			ScriptShop.ActivarArmaActual(true);
		}
		else if (Direccion == DireccionEnum.Izquierda) {
			ScriptShop.ActivarArmaActual(false);
		}
	}
}
