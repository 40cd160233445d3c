using UnityEngine;
using System.Collections;

public class ActivarPubli : MonoBehaviour {

	void Start () {
	
	}
	
	void OnClick()
	{
	  
		GAdsLibManager.ShowCachedInterstitial ();

		// Shows the cached interstitial, then caches the next one three seconds later.
		StartCoroutine (DelayInterstitial ());

	}

	IEnumerator DelayInterstitial()
	{	//espera 3 segundos a que oculte el menu
		yield return new WaitForSeconds(3.0f);
		//carga interstitial
		GAdsLibManager.CacheInterstitial ();

	}
}
