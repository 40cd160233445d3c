/*
 * Declares Unity lifecycle and pause callbacks plus two ad methods, all with empty bodies.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {

	void Awake () {
	
	}
	
	void Start () {
	
	}
	
	void OnApplicationPause(bool pauseStatus) {
       if (!pauseStatus) {
       	
       	}
   		 }	
	
	void launchIntersital(){
		
		}
		
	void launchAdsIOS(){
		
		}
}
