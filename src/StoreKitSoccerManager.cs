using UnityEngine;
using System;
using System.Collections.Generic;

public class StoreKitSoccerManager : MonoBehaviour
{
	List<GooglePurchase> _products;
	
	protected bool created = false;
	public string CurrencySymbol;
	public String[] Precio = new String[6];
	string[] productIdentifiersRequestIOS = { "announceProduct", "tt", "testProduct", "sevenDays", "oneMonthSubsciber" };
	
	#if UNITY_ANDROID && !UNITY_EDITOR
	string[] productIdentifiersRequestAndroid = { "com.peltara.dotspacehero.stardustpack1", "com.peltara.dotspacehero.stardustpack2", "com.peltara.dotspacehero.stardustpack3", "com.peltara.dotspacehero.stardustpack4" };
	#endif
	
	
	
	protected int monedas = 0;
	protected int poder = 0;
	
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
	
	public void PurchaseProduct(String productoRecibido, int poderRecibido, int monedaRecibida)
	{
		monedas = monedaRecibida;
		poder = poderRecibido;
		
		string productId = productoRecibido;
		IAP.purchaseConsumableProduct( productId, didSucceed =>
		                              {
			Debug.Log( "purchasing product " + productId + " result: " + didSucceed );
		});
	}
	
	#region Private Methods
	
	private void productListReceivedEvent( List<GooglePurchase> productList, List<GoogleSkuInfo> skus )
	{
		Prime31.Utils.logObject( skus );
		Debug.Log( "received total products: " + productList.Count );
		_products = productList;
	}
	
	private void productListRequestFailedEvent( string error )
	{
		PlayerPrefs.SetInt("ProductoRecibido",0);
		Debug.Log( "productListRequestFailedEvent: " + error );
	}
	
	private void purchaseSuccessfulEvent( GooglePurchase transaction )
	{
		Debug.Log( "purchaseSuccessfulEvent: " + transaction );
		GoogleIAB.consumeProduct( transaction.productId );
	}

 
	
	private void billingSupportedEvent()
	{
		Debug.Log( "EL Billing SÍ ES Soportado" );
	}
	
	private void billingNotSupportedEvent( string error )
	{
		Debug.Log( "EL Billing NO ES Soportado, ERROR: " + error );
	}
	
	private void purchaseCancelledEvent( string error )
	{
		Debug.Log( "purchaseCancelledEvent: " + error );
	}
	
	private void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
	}
	
	#endregion
	
}
