/*
 * Links the game to Google Play in-app billing through Prime31's GoogleIAB plugin and adds bought
 * stardust to a saved total. Start starts billing and keeps the object across scene loads.
 * OnEnable and OnDisable attach and detach handlers on GoogleIABManager's events. Purchase and
 * restore calls store a dark background, a connecting label and a stardust amount in fields. The
 * event handlers later use those fields to hide the overlay and, on success, to credit the amount.
 * Both PurchaseProduct overloads do nothing until an inventory query has filled the product list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Prime31;

public class StoreKitDOTManager : Prime31.MonoBehaviourGUI
{
	/// <summary>
	/// Purchases from the last successful inventory query; null until productListReceivedEvent
	/// runs, and both PurchaseProduct overloads check it first.
	/// </summary>
	private List<GooglePurchase> _products;

	/// <summary>
	/// Stardust amount of the pending request, which AddStardust adds to the saved total when a
	/// purchase succeeds.
	/// </summary>
	protected int CantidadStardust;
	protected GameObject CuboInstancia;
	protected GameObject FondoInstancia;
	protected GameObject LabelInstancia;
	protected Collider ColisionInstancia;
	protected int Indice;

	// iap
	public string[] Precio;
	protected bool	created = false;
	
	public string CurrencySymbol;
	
	void OnEnable()
	{
		Debug.LogError("Callbacks COMMENTED");
		// Each += here has a matching -= in OnDisable, so an instance that is disabled or
		// destroyed stops getting billing callbacks.
		GoogleIABManager.purchaseSucceededEvent += purchaseSuccessfulEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += productListReceivedEvent;
		GoogleIABManager.queryInventoryFailedEvent += productListRequestFailedEvent;
	}
	
	void Start()
	{
		if (!created) {
			DontDestroyOnLoad(gameObject);
			
			//Se inicializa el manager para las opciones de pago
			Debug.Log("COMIENZA");

			string pubKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			
			GoogleIAB.init(pubKey);
		}else{
			Destroy (gameObject);
		}

		// Allocated again on every Start, so any earlier contents are replaced by six null slots.
		Precio = new string[6];
	}
	
	void OnDisable()
	{
		Debug.LogError("Callbacks COMMENTED");
		GoogleIABManager.purchaseSucceededEvent -= purchaseSuccessfulEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= productListReceivedEvent;
		GoogleIABManager.queryInventoryFailedEvent -= productListRequestFailedEvent;
	}
	
	/// <summary>
	/// Shows the overlay and keeps the index and amount, but sends no billing request;
	/// productListReceivedEvent later reuses the stored Indice.
	/// </summary>
	public void RestoreProduct (int NumeroIndice, Collider Colision, GameObject Cubo, GameObject LabelConnecting, GameObject FondoNegro, int Stardust){
		FondoInstancia = FondoNegro;
		LabelInstancia = LabelConnecting;
		Debug.Log ("RESTORE");

		FondoNegro.SetActive(true);
		LabelConnecting.SetActive(true);

		CantidadStardust = Stardust;
		Indice = NumeroIndice;
	}

	/// <summary>
	/// Stores state and shows the overlay for the product at NumeroIndice but sends no request; an
	/// index outside _products throws ArgumentOutOfRangeException.
	/// </summary>
	public void PurchaseProduct(int NumeroIndice, Collider Colision, GameObject Cubo, GameObject LabelConnecting, GameObject FondoNegro, int Stardust)
	{
		if( _products != null && _products.Count > 0 )
		{
			Debug.Log ("PURCHASE INTO");
			FondoInstancia = FondoNegro;
			LabelInstancia = LabelConnecting;
			
			Debug.Log ("PURCHASE INSTANCIAS");
			FondoNegro.SetActive(true);
			LabelConnecting.SetActive(true);

			CantidadStardust = Stardust;
			GooglePurchase prod = _products[NumeroIndice];
			Indice = NumeroIndice;
		}
	}
	
	/// <summary>
	/// Sends the purchase for SKU inApp; unlike the int overload it does not turn the overlay on,
	/// though the result handlers turn it off.
	/// </summary>
	public void PurchaseProduct(string inApp, Collider Colision, GameObject Cubo, GameObject LabelConnecting, GameObject FondoNegro, int Stardust)
	{
		if( _products != null && _products.Count > 0 )
		{
			Debug.Log ("PURCHASE INTO");
			FondoInstancia = FondoNegro;
			LabelInstancia = LabelConnecting;
			
			Debug.Log ("PURCHASE INSTANCIAS");
			
			CantidadStardust = Stardust;
			
			GoogleIAB.purchaseProduct( inApp );
			
		}
	}
	
	//PRODUCTOS ESTUDIO
	
	void productListReceivedEvent( List<GooglePurchase> productList, List<GoogleSkuInfo> skus )
	{
		Debug.Log( "received total products: " + productList.Count );
		_products = productList;

		// ProductoRecibido is a saved flag: a failed query writes 0, and the next successful one
		// sees 0, writes 1 and calls the int PurchaseProduct again with the stored Indice and 500
		// stardust; with no key saved it just writes 1.
		int NuevoProducto = 2;

		if(PlayerPrefs.HasKey("ProductoRecibido")){
			NuevoProducto = PlayerPrefs.GetInt("ProductoRecibido");
			if(NuevoProducto == 0){
				PlayerPrefs.SetInt("ProductoRecibido", 1);
				
				PurchaseProduct(Indice, null, CuboInstancia, LabelInstancia, FondoInstancia, 500);

			}
		}else{
			PlayerPrefs.SetInt("ProductoRecibido", 1);
		}
	}
	
	
	void productListRequestFailedEvent( string error )
	{
		PlayerPrefs.SetInt("ProductoRecibido", 0);
		Debug.Log( "productListRequestFailedEvent: " + error );
		// FondoInstancia and LabelInstancia are set only by RestoreProduct or PurchaseProduct, so
		// one of them must have run before this handler.
		FondoInstancia.SetActive(false);
		LabelInstancia.SetActive(false);
	}
	
	void purchaseSuccessfulEvent( GooglePurchase transaction )
	{
		Debug.Log( "purchaseSuccessfulEvent: " + transaction );

		FondoInstancia.SetActive(false);
		LabelInstancia.SetActive(false);
		AddStardust ();
		// QuitarPubli is set to 1 on every successful purchase, whatever the product.
		PlayerPrefs.SetInt("QuitarPubli", 1);

	}
	
	void purchaseCancelledEvent( string error )
	{
		Debug.Log( "purchaseCancelledEvent: " + error );
		FondoInstancia.SetActive(false);
		LabelInstancia.SetActive(false);
	}
	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		FondoInstancia.SetActive(false);
		LabelInstancia.SetActive(false);
	}
	
	void restoreTransactionsFailedEvent( string error )
	{
		Debug.Log( "restoreTransactionsFailedEvent: " + error );
		FondoInstancia.SetActive(false);
		LabelInstancia.SetActive(false);
	}
	
	void restoreTransactionsFinishedEvent()
	{
		Debug.Log( "restoreTransactionsFinished" );
		FondoInstancia.SetActive(false);
		LabelInstancia.SetActive(false);
	}

	void AddStardust(){
		int cantStardust = 0;
		
		if(PlayerPrefs.HasKey("TotalStardusts")){
			cantStardust = PlayerPrefs.GetInt("TotalStardusts");
		}
		
		// For example, a saved 1200 plus a pending 500 writes 1700 back to TotalStardusts.
		cantStardust = cantStardust + CantidadStardust;
		PlayerPrefs.SetInt("TotalStardusts", cantStardust);

		Text numberLabel2 = GameObject.Find("LabelStardustGetMore").GetComponent<Text>();
		
		if(numberLabel2){
			numberLabel2.text = cantStardust.ToString();
		}
		
		// Each ContadorStardust in the scene is told to refresh, so every counter shows the new
		// total.
		ContadorStardust[] UIdeAudio = (ContadorStardust[])FindObjectsOfType(typeof(ContadorStardust));
		for(int i = 0; i < UIdeAudio.Length; i++){
			UIdeAudio[i].ActualizarStardust(false);
		}
	}

}
