/*
 * Android side of the ad plugin. Each public wrapper checks that the platform is Android, then a
 * private method fetches the current Unity activity and calls a static method on a Java binding
 * class through JNI, passing the activity first in most calls. The position-based banner call
 * first turns an AdPosition into android.view.Gravity flags, which are read from Java by name at
 * each access. On any other platform the wrappers return without touching Java.
 */
using UnityEngine;

/// <summary>
/// Ads lib binding android. This script manages the Android calls that are used on the GAdsLibManager.
/// </summary>
public class GAdsLibBindingAndroid : MonoBehaviour {

    public static void LoadAdsConfig (string configUrl) {

        // GAdsLibManager.Awake reaches this with the configured Android URL.
        if (Application.platform == RuntimePlatform.Android) {
            _loadAdsConfig (configUrl);
        }
    }

    public static void LoadAds (string jsonString) {

        if (Application.platform == RuntimePlatform.Android) {
            _loadAds (jsonString);
        }
    }

    public static void StartServingAds (GAdsLibManager.AdPosition bannerPosition, GAdsLibManager.AdSize bannerSize, bool _universal) {

        if (Application.platform == RuntimePlatform.Android) {
            // Every branch of the switch, including default, overwrites this starting 0.
            int position = 0;

            // Each case ORs a vertical and a horizontal gravity flag into one int, and CENTER
            // alone serves for the Center position.
            switch (bannerPosition) {
                case GAdsLibManager.AdPosition.Top :
                    position = Gravity.TOP|Gravity.CENTER;
                    break;
                case GAdsLibManager.AdPosition.TopLeft :
                    position = Gravity.TOP|Gravity.LEFT;
                    break;
                case GAdsLibManager.AdPosition.TopRight :
                    position = Gravity.TOP|Gravity.RIGHT;
                    break;
                case GAdsLibManager.AdPosition.Bottom :
                    position = Gravity.BOTTOM|Gravity.CENTER;
                    break;
                case GAdsLibManager.AdPosition.BottomLeft :
                    position = Gravity.BOTTOM|Gravity.LEFT;
                    break;
                case GAdsLibManager.AdPosition.BottomRight :
                    position = Gravity.BOTTOM|Gravity.RIGHT;
                    break;
                case GAdsLibManager.AdPosition.Center :
                    position = Gravity.CENTER;
                    break;
                case GAdsLibManager.AdPosition.CenterLeft :
                    position = Gravity.CENTER|Gravity.LEFT;
                    break;
                case GAdsLibManager.AdPosition.CenterRight :
                    position= Gravity.CENTER|Gravity.RIGHT;
                    break;
                // AdPosition.Default and any value not listed fall back to bottom-center.
                default :
                    position = Gravity.BOTTOM|Gravity.CENTER;
                    break;
            }

            _startServingAds (position, (int)bannerSize, _universal);
        }
    }

    public static void StartServingAds (int x, int y, GAdsLibManager.AdSize bannerSize, bool _universal)
    {
        if (Application.platform == RuntimePlatform.Android) {
			Debug.Log("STAR SERVING ADS");
            // Unlike the overload above, this passes the raw x and y straight through with no
            // gravity mapping.
            _startServingAds (x, y, (int)bannerSize, _universal);
        }
    }

    public static void StopServingAds () {

        if (Application.platform == RuntimePlatform.Android) {
            _stopServingAds ();
        } // Ignored on other platforms
    }

    public static void ShowInterstitial () {

        if (Application.platform == RuntimePlatform.Android) {
            _showInterstitial ();
        } // Ignored on other platforms
    }

    public static void ShowInterstitial (string gameObjectName) {

        if (Application.platform == RuntimePlatform.Android) {
            _showInterstitial (gameObjectName);
        } // Ignored on other platforms
    }

    public static void CacheInterstitial () {

        if (Application.platform == RuntimePlatform.Android) {
            _cacheInterstitial ();
        } // Ignored on other platforms
    }

    public static void ShowCachedInterstitial () {

        if (Application.platform == RuntimePlatform.Android) {
            _showCachedInterstitial ();
        } // Ignored on other platforms
    }

    public static void ShowCachedInterstitial (string gameObjectName) {

        if (Application.platform == RuntimePlatform.Android) {
            _showCachedInterstitial (gameObjectName);
        } // Ignored on other platforms
    }

    private static void _startServingAds (int bannerPosition, int bannerSize, bool _universal) {
        // The activity and the binding class are looked up anew on every call, and nothing is
        // cached between calls.
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();

        // Java receives only the activity and the gravity value; bannerSize and _universal are not
        // sent.
        adsLibBinding.CallStatic ("startServingAds", new object[]{ activity, bannerPosition });
    }

    /// <summary>
    /// Java receives the activity, x, y and bannerSize here. _universal is not part of the call.
    /// </summary>
    private static void _startServingAds (int x, int y, int bannerSize, bool _universal) {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        adsLibBinding.CallStatic ("startServingAds", new object[]{ activity, x, y, bannerSize});
    }

    private static void _stopServingAds () {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        adsLibBinding.CallStatic ("stopServingAds", new object[]{ activity});
    }

    private static void _showInterstitial () {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        adsLibBinding.CallStatic ("showInterstitial", new object[]{ activity});
    }

    private static void _showInterstitial (string gameObjectName) {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        // Same Java method name as the call above, with the GameObject name added as a second
        // argument; CallStatic picks the Java signature from the argument types.
        adsLibBinding.CallStatic ("showInterstitial", new object[]{ activity, gameObjectName});
    }

    private static void _cacheInterstitial () {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        // Only the activity is sent; nothing on this side checks whether an ad is already cached.
        adsLibBinding.CallStatic ("cacheInterstitial", new object[]{ activity});
    }

    private static void _showCachedInterstitial () {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        // Shows what the Java side has cached, and GAdsLibManager.Awake caches one interstitial at
        // startup.
        adsLibBinding.CallStatic ("showCachedInterstitial", new object[]{ activity});
    }

    private static void _showCachedInterstitial (string gameObjectName) {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        adsLibBinding.CallStatic ("showCachedInterstitial", new object[]{ activity, gameObjectName});
    }

    private static void _loadAds (string jsonString) {
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        // Unlike every other call here, loadAds gets no activity, only the JSON string as its
        // single argument.
        adsLibBinding.CallStatic ("loadAds", jsonString);
    }

    private static void _loadAdsConfig (string configUrl) {
        AndroidJavaObject activity = GetContext ();
        AndroidJavaClass adsLibBinding = GetAdsLibBinding ();
        bool isLocalJson = false;
        // Java receives the activity, the config URL and this fixed false flag.
        adsLibBinding.CallStatic ("loadAdsConfig", activity, configUrl, isLocalJson);
    }

    private static AndroidJavaClass GetAdsLibBinding () {
        // The Java class is resolved by its full name each time this runs.
        AndroidJavaClass adsLibBinding = new AndroidJavaClass ("com.gi.adslibrary.AdsLibBinding");
        return adsLibBinding;
    }

    private static AndroidJavaObject GetContext () {
        AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
        // currentActivity is the static field on UnityPlayer that holds the running Unity
        // activity, which the Java calls take as their context.
        AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
        return unityActivity;

    }

    /// <summary>
    /// Exposes the android.view.Gravity constants; each property reads its field by name through
    /// JNI on every access rather than storing it.
    /// </summary>
    public class Gravity {

        public static int TOP {
            get{ return GetGravity("TOP");}
        }

        public static int BOTTOM {
            get{ return GetGravity("BOTTOM");}
        }

        public static int LEFT {
            get{ return GetGravity("LEFT");}
        }

        public static int RIGHT {
            get{ return GetGravity("RIGHT");}
        }

        public static int CENTER {
            get{ return GetGravity("CENTER");}
        }

        private static int GetGravity (string gravityName) {
            int gravityPosition = 0;
            // Off Android no Java lookup happens and every property returns 0, so any combination
            // of them is also 0.
            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass gravity = new AndroidJavaClass ("android.view.Gravity");
                // GetStatic<int> reads the public static int field whose name matches gravityName,
                // such as TOP.
                gravityPosition = gravity.GetStatic<int> (gravityName);
            }
            return gravityPosition;
        }
    }
}
