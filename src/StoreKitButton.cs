/*
 * Starts in-app purchases from a shop button. Start requests product data for the store
 * identifiers and logs the list it gets back. OnClick maps the chosen TipoInApp to its product
 * identifier and stores the pack name under the "Purchase" preference key. It then hands the
 * identifier, plus the power and coin amounts, to the StoreKitSoccerManager found in the scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class StoreKitButton : MonoBehaviour {

	
	public Image SpritePulsado;

		
	/// <summary>
	/// Values start at 1 and follow declaration order, so HeroPack is 6 and nothing is 7.
	/// </summary>
	public enum InAppEnum
	{
		PowerPack = 1,
		SmallPack,
		MediumPack,
		LargePack,
		GiantPack,
		HeroPack,
		nothing
	};
	public InAppEnum TipoInApp;
	
	protected StoreKitSoccerManager ScriptManager;
	protected int productIdentifiers = 0;
	protected string productIdentifiersAndroid = string.Empty;
	protected string[] productIdentifiersList;
	
	private string[] productIdentifiersRequestIOS;
	private string[] productIdentifiersRequestAndroid;
	
	
	public enum MenuButtonFunction
	{
		CompraPoder,
		CompraMonedas
	}
	
	public MenuButtonFunction function = MenuButtonFunction.CompraPoder;
	
	
    /// <summary>
    /// Passed unchanged to PurchaseProduct together with monedasAumentadas.
    /// </summary>
    public int poderAumentado=0;
	public int monedasAumentadas=0;
	
	
	void Start()
	{
		productIdentifiersRequestAndroid = new string[] {
												"com.peltara.soccerheroes.powerpack",
												"com.peltara.soccerheroes.smallpack",
												"com.peltara.soccerheroes.mediumpack",
												"com.peltara.soccerheroes.largepack",
												"com.peltara.soccerheroes.giantpack",
												"com.peltara.soccerheroes.heropack",
		};
		// The callback only logs the product list; it stores nothing and starts no purchase.
		IAP.requestProductData( productIdentifiersRequestIOS, productIdentifiersRequestAndroid, productList =>
		                       {
			Debug.Log( "Product list received" );
			Prime31.Utils.logObject( productList );
			                       });
	}
	
	
	void OnClick()
	{
		// Each pack case sets both the identifier and the saved pack name. nothing and any
		// undefined value leave the previous identifier and preference in place.
		switch (TipoInApp)
		{
		case InAppEnum.PowerPack:
			productIdentifiersAndroid = "com.peltara.soccerheroes.powerpack";
			PlayerPrefs.SetString("Purchase","PowerPack");
			break;
		case InAppEnum.SmallPack:
			productIdentifiersAndroid = "com.peltara.soccerheroes.smallpack";
			PlayerPrefs.SetString("Purchase","SmallPack");
			break;
		case InAppEnum.MediumPack:
			productIdentifiersAndroid = "com.peltara.soccerheroes.mediumpack";
			PlayerPrefs.SetString("Purchase","MediumPack");
			break;
		case InAppEnum.LargePack:
			productIdentifiersAndroid = "com.peltara.soccerheroes.largepack";
			PlayerPrefs.SetString("Purchase","LargePack");
			break;
		case InAppEnum.GiantPack:
			productIdentifiersAndroid = "com.peltara.soccerheroes.giantpack";
			PlayerPrefs.SetString("Purchase","GiantPack");
			break;
		case InAppEnum.HeroPack:
			productIdentifiersAndroid = "com.peltara.soccerheroes.heropack";
			PlayerPrefs.SetString("Purchase","HeroPack");
			break;
		case InAppEnum.nothing:
			break;
		default:
			break;
		}
		
		// The manager is looked up on every click, not cached from Start.
		ScriptManager = (StoreKitSoccerManager)FindObjectOfType(typeof(StoreKitSoccerManager));
		
		// With nothing selected, no purchase is requested, but the lookup above has already run.
		if(TipoInApp != InAppEnum.nothing)
		{
			Debug.Log(productIdentifiers);
			ScriptManager.PurchaseProduct(productIdentifiersAndroid,poderAumentado,monedasAumentadas);

		}
    }
}
