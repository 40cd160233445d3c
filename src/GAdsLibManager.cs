/*
 * Persistent ad manager whose static calls log and forward to the Android binding. Instance
 * creates it on demand as a new GameObject. On Awake it survives scene loads, takes the Android
 * config URL, loads that config when it is set, and caches one interstitial. LogFlurryEvent is the
 * exception and goes to the iOS binding.
 */
using UnityEngine;
using System;

/// <summary>
/// Ads lib manager.
/// </summary>
public class GAdsLibManager : MonoBehaviour {

    static GAdsLibManager _instance;
    private string configUrl;
    public string configUrlIphone;
    public string configUrlIpad;
    public string configUrlAndroid;
    public string configUrlAmazon;

    /// <summary>
    /// Rows are grouped in tens: top 0 to 2, bottom 10 to 12, center 20 to 22, with 99 for Default,
    /// which the Android binding maps to bottom-center.
    /// </summary>
    public enum AdPosition {
        Top = 0,
        TopLeft = 1,
        TopRight = 2,
        Bottom = 10,
        BottomLeft = 11,
        BottomRight = 12,
        Center = 20,
        CenterLeft = 21,
        CenterRight = 22,
        Default = 99
    }

    /// <summary>
    /// Passed to native code as its integer, so Android is sent as 4.
    /// </summary>
    public enum AdSize {
        iPhonePortrait = 0,
        iPhoneLandscape = 1,
        iPadPortrait = 2,
        iPadLandscape = 3,
        Android = 4
    }

    private GAdsLibManager() {
        Init(); // Constructor
    }

    private static GAdsLibManager GetInstance() {

        // _instance is set only here, so a manager already placed in a scene is not found and a
        // second one is created.
        if (_instance == null) {
            _instance = new GameObject ("GAdsLibManager").AddComponent<GAdsLibManager> ();
        }
        return _instance;
    }

    public static GAdsLibManager Instance {
        get {
            return GetInstance();
        }
    }

    public string ConfigUrl {

        get { return configUrl; }
        set {
            // Setting the URL only stores it, and Awake is the only place here that loads the
            // stored URL.
            Debug.Log ("[GAdsLibManager] Setting custom URL to: " + value);
            configUrl = value;
        }
    }

    private void Init() {}

    void Awake () {
        DontDestroyOnLoad (this);

        Debug.Log ("[GAdsLibManager] Device is an Android");
        // The Android URL is taken on every device; the iPhone, iPad and Amazon URL fields are not
        // read here.
        configUrl = configUrlAndroid;

        // A null or empty URL skips the config load, but the interstitial is still cached below.
        if (configUrl != null && !configUrl.Equals (string.Empty)) {
            LoadAdsConfig (configUrl);
        }

        // Initially cache interstitial ad
        CacheInterstitial ();
    }

    public static void LoadAdsConfig (string configUrl) {
        Debug.Log ("[GAdsLibManager] Configuring ads in Android with URL: " + configUrl);
        GAdsLibBindingAndroid.LoadAdsConfig (configUrl);
    }

    public static void LoadAds (string jsonString) {
        GAdsLibBindingAndroid.LoadAds (jsonString);
    }

    public static void StartServingAds (AdPosition bannerPosition, AdSize bannerSize, bool _universal) {

        GAdsLibBindingAndroid.StartServingAds (bannerPosition, bannerSize, _universal);
    }

    public static void StartServingAds (int x, int y, AdSize bannerSize, bool _universal) {

        GAdsLibBindingAndroid.StartServingAds (x, y, bannerSize, _universal);
    }

    public static void StopServingAds () {

        GAdsLibBindingAndroid.StopServingAds ();
    }

    public static void ShowInterstitial () {

        Debug.Log ("[GAdsLibManager] Showing interstitial");
        GAdsLibBindingAndroid.ShowInterstitial ();
    }

    public static void ShowInterstitial (string gameObjectName) {

        Debug.Log ("[GAdsLibManager] Showing interstitial with feedback");
        GAdsLibBindingAndroid.ShowInterstitial (gameObjectName);
    }

    public static void CacheInterstitial () {

        Debug.Log ("[GAdsLibManager] Cache interstitial");
        GAdsLibBindingAndroid.CacheInterstitial ();
    }

    public static void ShowCachedInterstitial () {

        Debug.Log ("[GAdsLibManager] Show cached interstitial");
        GAdsLibBindingAndroid.ShowCachedInterstitial ();
    }

    public static void ShowCachedInterstitial (string gameObjectName) {

        Debug.Log ("[GAdsLibManager] Show cached interstitial with feedback");
        GAdsLibBindingAndroid.ShowCachedInterstitial (gameObjectName);
    }

    public static void LogFlurryEvent (string flurryEvent) {
        // Null or empty names are logged as errors and never reach the binding.
        if(String.IsNullOrEmpty (flurryEvent)){
            Debug.LogError ("[GAdsLibManager] Flurry event null or empty");
        return;
        }
        GAdsLibBinding.LogFlurryEvent (flurryEvent);
    }
}
