/*
 * Shows an interstitial ad through GAdsLibManager when the object starts.
 */
using UnityEngine;

public class ComprobarPublicidad : MonoBehaviour {

	
	void Start ()
    {
        GAdsLibManager.ShowInterstitial();
	}
}
