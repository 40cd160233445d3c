/*
 * Shop button for real-money packs. Start uses TipoInApp to pick the stardust amount and the store
 * product id, and fills labelPrecio with the price from the StoreKitDot component found under the
 * "StoreKit" tag. A click sets every "Item"-tagged image to ventana01Sprite and this button's
 * image to shop_ventana2Sprite. RealizarPago then passes the product, the amount, panelShop and
 * labelShop to that manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickPayTienda : MonoBehaviour,IPointerClickHandler {

	public Image SpritePulsado;
	public int CantidadStardust;
	Text LabelConnecting;
	public Text labelPrecio;

	public enum InAppEnum{SmallPack,MediumPack,LargePack,GiantPack,DoubleCoin,Restore};
	public InAppEnum TipoInApp=InAppEnum.SmallPack;
	protected StoreKitDot ScriptManager;

	protected int productIdentifiers;
	protected string productIdentifiersAndroid=string.Empty;
	public Sprite ventana01Sprite;
	public Sprite shop_ventana2Sprite;
	public GameObject panelShop;
	public Text labelShop;
	// Use this for initialization
	void Start () {
		ScriptManager=GameObject.FindGameObjectWithTag("StoreKit").GetComponent<StoreKitDot>();

		//Comprobamos si tenemos el doble valor activo....
		int ValorDoble=PlayerPrefs.GetInt("DobleValor");
		// A stored "DobleValor" of 1 greys out only the DoubleCoin button. Other packs stay
		// clickable, and so does DoubleCoin while the value is anything else.
		if(ValorDoble==1 && TipoInApp==InAppEnum.DoubleCoin)
		{
			GetComponent<Button>().interactable=false;
		}
		switch(TipoInApp)
		{
		case InAppEnum.SmallPack:
			CantidadStardust=500;
			productIdentifiersAndroid="com.peltara.dotspacehero.stardustpack1";
			break;
		case InAppEnum.MediumPack:
			CantidadStardust=2000;
			productIdentifiersAndroid="com.peltara.dotspacehero.stardustpack2";
			break;
		case InAppEnum.LargePack:
			CantidadStardust=10000;
			productIdentifiersAndroid="com.peltara.dotspacehero.stardustpack3";
			break;
		case InAppEnum.GiantPack:
			CantidadStardust=20000;
			productIdentifiersAndroid="com.peltara.dotspacehero.stardustpack4";
			break;
		case InAppEnum.DoubleCoin:
			CantidadStardust=0;
			productIdentifiersAndroid="com.peltara.dotspacehero.doublecoin";
			break;
		case InAppEnum.Restore:
			break;
		}

		// Restore has no product id, so it gets no price lookup and labelPrecio keeps its scene
		// text.
		if(TipoInApp!=InAppEnum.Restore)
		{
			labelPrecio.text=ScriptManager.getPrice(productIdentifiersAndroid);
		}
	
	}
	
	public void OnPointerClick( PointerEventData eventData )
	{
		GameObject[] ArrayItems=GameObject.FindGameObjectsWithTag("Item");
		for(int i=0;i<ArrayItems.Length;i++)
		{
			Image ItemSprite=ArrayItems[i].GetComponent<Image>();
			ItemSprite.sprite=ventana01Sprite;
		}
		SpritePulsado.sprite=shop_ventana2Sprite;
		// The "PagoActivo" tag is set here and put back to "Untagged" at the end of RealizarPago,
		// so it marks this object only while the purchase call runs.
		gameObject.tag="PagoActivo";

		RealizarPago();
	}

	void RealizarPago()
	{
		int ProductoRecibido=PlayerPrefs.GetInt("ProductoRecibido");
		// The panel and label are handed to the manager for every type, Restore included, before
		// the purchase branch.
		ScriptManager.panelEarned=panelShop;
		ScriptManager.labelEarned=labelShop;
		if(TipoInApp!=InAppEnum.Restore)
		{
			ScriptManager.PurchaseProduct(productIdentifiersAndroid,CantidadStardust,panelShop,labelShop);
		}
		else
		{
			//Hemos activado el Restore, llamaríamos al plugin en caso de que el plugin no lo haga de forma automática.
		}

		gameObject.tag="Untagged";
	}
}
