/*
 * Static entry points for an ad plugin on iOS. Native functions are imported from the app's own
 * binary, and each public wrapper checks that the platform is IPhonePlayer before calling through,
 * so on any other platform every call returns with no effect. Config and ad loading go to private
 * managed methods rather than native ones.
 */
using UnityEngine;

/// <summary>
/// Ads lib binding. This script manages ads with the plugin.
/// </summary>
public class GAdsLibBinding : MonoBehaviour {

    /// <summary>
    /// The __Internal library name binds these functions to native code linked into the player
    /// itself, so they exist only in an iOS build, and the platform checks keep other platforms
    /// from calling them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void _startServingAds (int x, int y, int bannerSize, bool _universal);

    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void _stopServingAds ();

    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void _showIntersital ();

    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void _showIntersitalWithCallBack (string gameObjectName);

    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void _cacheIntersital ();

    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void _showCachedIntersital ();

    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void _showCachedIntersitalWithCallBack (string gameObjectName);
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void _logFlurryEvent (string gameObjectName);

    public static void LoadAdsConfig (string configUrl) {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            // Goes to the private managed method below, not to a native import.
            _loadAdsConfig (configUrl);
        }
    }

    public static void LoadAds (string jsonString) {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _loadAds (jsonString);
        }
    }

    public static void StartServingAds (GAdsLibManager.AdPosition bannerPosition, GAdsLibManager.AdSize bannerSize, bool _universal) {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
        } // Ignored on other platforms
    }

    public static void StartServingAds (int x, int y, GAdsLibManager.AdSize bannerSize, bool _universal)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Debug.Log("STAR SERVING ADS");
            // The AdSize enum is passed as its integer value, for example iPadPortrait as 2.
            _startServingAds (x, y, (int)bannerSize, _universal);
        } // Ignored on other platforms
    }

    public static void StopServingAds () {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _stopServingAds ();
        } // Ignored on other platforms
    }

    public static void ShowInterstitial () {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _showIntersital ();
        } // Ignored on other platforms
    }

    public static void ShowInterstitial (string gameObjectName) {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            // The GameObject name is handed to native code as a plain string.
            _showIntersitalWithCallBack (gameObjectName);
        } // Ignored on other platforms
    }

    public static void CacheInterstitial () {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _cacheIntersital ();
        } // Ignored on other platforms
    }

    public static void ShowCachedInterstitial () {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _showCachedIntersital ();
        } // Ignored on other platforms
    }

    public static void ShowCachedInterstitial (string gameObjectName) {

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _showCachedIntersitalWithCallBack (gameObjectName);
        } // Ignored on other platforms
    }

    // Stubbed out to compile in Windows
    private static void _loadAds (string jsonString) {

    }

    // Stubbed out to compile in Windows
    private static void _loadAdsConfig (string configUrl) {

    }
	
	public static void LogFlurryEvent (string flurryEvent) {
		
		// Like the other wrappers, this only reaches native code on iPhone, even when
		// GAdsLibManager calls it.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			// The event name travels in the native function's parameter named gameObjectName.
			_logFlurryEvent (flurryEvent);
		}
	}

}
