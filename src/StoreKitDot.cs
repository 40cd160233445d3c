using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class StoreKitDot : MonoBehaviour
{
	private List<GooglePurchase> _products;
	private List<GoogleSkuInfo>infoProducto;
	protected static bool created = false;
	public string CurrencySymbol;
	public String[] Precio = new String[6];
	
	#if UNITY_ANDROID && !UNITY_EDITOR
	string[] productIdentifiersRequestAndroid = { "com.peltara.dotspacehero.stardustpack1", "com.peltara.dotspacehero.stardustpack2", "com.peltara.dotspacehero.stardustpack3", "com.peltara.dotspacehero.stardustpack4", "com.peltara.dotspacehero.doublecoin"};
	#endif
	
	protected int CantidadStardust = 0;
	public GameObject panelEarned;
	public Text labelEarned;
	
	private void OnEnable()
	{
		// Listens to all the purchase events
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSuccessfulEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += productListReceivedEvent;
		GoogleIABManager.queryInventoryFailedEvent += productListRequestFailedEvent;
	}
		
	private void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSuccessfulEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= productListReceivedEvent;
		GoogleIABManager.queryInventoryFailedEvent -= productListRequestFailedEvent;
	}
	
	
	// Use this for initialization
	void Start ()
	{
		if (!created)
		{
			//Evitamos que el Prefab se vaya cuando el objeto se pause
			DontDestroyOnLoad (gameObject);
			created = true;
			
			#if UNITY_ANDROID && !UNITY_EDITOR
			//Recibimos el Key para verificar las Transacciones
			string MyPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			
			IAP.init(MyPublicKey);
			
			#else
			Debug.LogWarning("In-App Purchases are disabled in the editor");
			#endif

		}
		else
		{
			Destroy(gameObject);
		}
		Precio = new String[6];
	}
	
	public void RequestProduct()
	{
		String[] productIdentifiersRequestAndroid = new String[]
		{ "com.peltara.dotspacehero.stardustpack1", "com.peltara.dotspacehero.stardustpack2", "com.peltara.dotspacehero.stardustpack3", "com.peltara.dotspacehero.stardustpack4", "com.peltara.dotspacehero.doublecoin"};
		
		String[] productIdentifiersRequesIos = new String[]
		{"anotherProduct", "tt", "testProduct", "sevenDays", "oneMonthSubsciber"};

		Debug.Log("REQUESTPRODUCT");
		#if UNITY_ANDROID && !UNITY_EDITOR
		IAP.requestProductData(productIdentifiersRequesIos, productIdentifiersRequestAndroid, productList => 
		{
			Debug.Log("Product list received");
			Prime31.Utils.logObject(productList);
		});
		#endif
	}
	
	public void PurchaseProduct(string productoRecibido, int stardustRecibido, GameObject panelEarnedRecibido, Text labelEarnedRecibido)
	{
		CantidadStardust = stardustRecibido;
		panelEarned = panelEarnedRecibido;
		labelEarned = labelEarnedRecibido;
		string productId = productoRecibido;
		if(productoRecibido != "com.peltara.dotspacehero.doublecoin"){
			IAP.purchaseConsumableProduct(productId, didSucceed =>
			{
				Debug.Log("purchasing product " + productId + " result: " + didSucceed);
			});
			}else{
				IAP.purchaseNonconsumableProduct(productId, didSucceed =>
		   {
					Debug.Log("purchasing product " + productId + " result: " + didSucceed);
				});
			}
	}
	
	
	#region Private Methods
	
	private void productListReceivedEvent(List<GooglePurchase> productList, List<GoogleSkuInfo> skus)
	{
		Prime31.Utils.logObject(skus);
		Debug.Log( "received total products: " + productList.Count);
		
		#if UNITY_ANDROID && !UNITY_EDITOR
		PlayerPrefs.SetInt ("ProductoRecibido", 1);
		for (int i=0; i<productList.Count; i++)
		{
			if(productList[i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
			{
				if(productList[i].productId == "com.peltara.dotspacehero.doublecoin"){
					PlayerPrefs.SetInt("DobleValor", 1);
				}
			}
		}
		
		_products = productList;
		infoProducto = skus;
			#endif
	}
	
	public String getPrice(String product){
		if(this.infoProducto == null){
			return "error";
		}
		foreach(GoogleSkuInfo productinfo in this.infoProducto)	
		{
			if(productinfo.productId == product)
			{
				return productinfo.price;
			}
		}
		
		return "error";
	}
	
	
	private void productListRequestFailedEvent(string error)
	{
		PlayerPrefs.SetInt ("ProductoRecibido", 0);
		Debug.Log("productListRequestFailedEvent: " + error);
	}
	
	private void purchaseSuccessfulEvent(GooglePurchase transaction)
	{
		Debug.Log("purchaseSuccessfulEvent: " + transaction);
		panelEarned.SetActive(true);
		if(transaction.productId != "com.peltara.dotspacehero.doublecoin"){
			
			labelEarned.text = "CONGRATS!!! YOU HAVE EARNED " + CantidadStardust + " STARDUSTS!!!";
			AddStardust();
		}else{
			PlayerPrefs.SetInt("DobleValor",1);	
			labelEarned.text = "CONGRATS!!! EVERY STARDUSTS YOU GET FROM NOW ON, WILL COUNT DOUBLE!!!";
		}
	}
	
	private void billingSupportedEvent()
	{
		Debug.Log("EL Billing SÍ ES Soportado");
		RequestProduct();
	}
	
	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("EL Billing NO ES Soportado, ERROR: " + error);
	}
	
	private void purchaseCancelledEvent(string error)
	{
		Debug.Log("purchaseCancelledEvent: " + error);
	}
	
	private void purchaseFailedEvent(string error)
	{
		Debug.Log("purchaseFailedEvent: " + error);
	}
	
	
	private void restoreTransactionsFailedEvent(string error)
	{
		Debug.Log("restoreTransactionsFailedEvent: " + error);
	}
	
	private void restoreTransactionsFinishedEvent()
	{
		Debug.Log("restoreTransactionsFinished");
		labelEarned.text = "YEAH! YOUR PURCHASES HAS BEEN RESTORED";
		PlayerPrefs.SetInt("DobleValor",1);	
	}
	
	#endregion
	
	// Metodo para añadir el stardust obtenido y actualizar todos los contadores que tengo en la escenas
	void AddStardust()
	{
		int stardust = 0;
		if(PlayerPrefs.HasKey("TotalStardusts")){
			stardust = PlayerPrefs.GetInt("TotalStardusts");
		}
		stardust = stardust + CantidadStardust;
		PlayerPrefs.SetInt("TotalStardusts",stardust); //Almaceno los datos del Stardust
		GameObject labelStardust = GameObject.Find("LabelStardustGetMore");
		Text StardustMenu = labelStardust ? labelStardust.GetComponent<Text>() : null; //Hago Referencia a los HUD del Stardust
		if(StardustMenu){
			StardustMenu.text = stardust.ToString(); //Actualizo
		}
		ContadorStardust[] prefabTexto = FindObjectsOfType(typeof(ContadorStardust)) as ContadorStardust[];
		for(int i=0; i<prefabTexto.Length;i++){
			prefabTexto[i].ActualizarStardust(false);
		}
	}
}
