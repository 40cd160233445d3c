/*
 * Selectable shop tile. A click sets every "Item" image to shop_ventana, hides every "Boton"
 * button and disables its collider, then highlights this tile's child sprite and re-shows only its
 * own buy button. It also follows ButtonManager.OnPressButton so that shop_ventana_2 appears on
 * the pressed object only.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickTienda : MonoBehaviour,IPointerClickHandler {

	private Image SpritePulsado;

	public GameObject BotonSprite;//Botón comprar
	protected Collider ColliderBoton;
	protected Image SpriteBoton;
	public Sprite shop_ventana;
	public Sprite shop_ventana_2;

	void Awake () {
		// The child sprite and the button's collider and image are cached only when a buy button
		// is assigned.
		if(BotonSprite)
		{
			ColliderBoton=BotonSprite.GetComponent<Collider>();
			SpritePulsado=transform.FindChild("Sprite (boton_comprar_grande_vacio)").GetComponent<Image>();//Cache
			SpriteBoton=BotonSprite.GetComponent<Image>();
		}

	}

	void OnEnable()
	{
		// The handler is removed again in OnDestroy.
		ButtonManager.instance.OnPressButton +=PressButton;
	}
	void PressButton(GameObject objeto)
	{
		if(objeto!=gameObject)
		{
			GetComponent<Image>().sprite=shop_ventana;
		}
		else
		{
			GetComponent<Image>().sprite=shop_ventana_2;
		}
	}
	void OnDestroy()
	{
		ButtonManager.instance.OnPressButton -=PressButton;
	}
	public void OnPointerClick( PointerEventData eventData )
	{

		GameObject[] ArrayItems=GameObject.FindGameObjectsWithTag("Item");
		for(int i=0;i<ArrayItems.Length;i++)
		{
			Image ItemSprite=ArrayItems[i].GetComponent<Image>();
			ItemSprite.sprite=shop_ventana;
		}

		if(GameObject.FindGameObjectWithTag("Boton"))
		{
			GameObject[] BotonSprite=GameObject.FindGameObjectsWithTag("Boton");
			for(int i=0;i<BotonSprite.Length;i++)
			{
				Image SpriteBoton=BotonSprite[i].GetComponent<Image>();
				BotonSprite[i].collider.enabled=false;
				SpriteBoton.enabled=false;
			}
		}
		
		SpritePulsado.sprite=shop_ventana_2;

		// Every buy button was hidden just above, so this brings back only the one belonging to
		// this tile.
		if(BotonSprite)
		{
			ColliderBoton.enabled=true;
			SpriteBoton.enabled=true;
		}
	}
}
