/*
 * Tests the ads and link buttons by checking what they leave behind: calls that AndroidJavaObject
 * records for the ads binding class, addresses collected in Host.OpenedURLs, and values in
 * PlayerPrefs. Scenes are made in one of two ways, either by registering builders in
 * Host.SceneBuilders and loading levels, or directly with Host.Build. Time is then moved on with
 * Host.Step or Host.Run, and buttons made by Boton are pressed with Host.Click.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class AdsAndLinksTests : GameTest
	{
		// The calls that reached the ads library through the JNI stand-in, each with the Unity activity as its first argument.
		static string[] AdsCalls()
		{
			var calls = AndroidJavaObject.Calls.Where(c => c.className == "com.gi.adslibrary.AdsLibBinding").ToList();
			Assert.All(calls, c => Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity", c.args[0].ToString()));
			// Each entry is the call kind and then the member name, for example "CallStatic
			// cacheInterstitial", so the tests can compare the order of calls as plain strings.
			return calls.Select(c => c.kind + " " + c.member).ToArray();
		}

		/// <summary>
		/// Each button gets the `clicker` component plus the component under test, T.
		/// </summary>
		static GameObject Boton<T>(string name) where T : Component { return Obj(name, null, typeof(clicker), typeof(T)); }

		[Fact]
		public void BootCachesAnInterstitialOnceAndALevelStartShowsOne()
		{
			Host.SceneBuilders["Menu"] = () => Add<GameCenterStart>("GameCenter");
			Host.SceneBuilders["Nivel1"] = () => Add<ComprobarPublicidad>("Publicidad");
			Application.LoadLevel("Menu");
			Host.Step(2);
			// After the first Menu load, the library has seen only one call: the interstitial is
			// cached.
			Assert.Equal(new[] { "CallStatic cacheInterstitial" }, AdsCalls());
			Application.LoadLevel("Menu");
			// Loading Menu a second time adds no second cacheInterstitial, as the next assertion
			// shows; only Nivel1 adds showInterstitial.
			Host.Step(2);
			Application.LoadLevel("Nivel1");
			Host.Step(2);
			Assert.Equal(new[] { "CallStatic cacheInterstitial", "CallStatic showInterstitial" }, AdsCalls());
			// After three level loads, there is still exactly one GAdsLibManager in the scene.
			Assert.Single(Object.FindObjectsOfType(typeof(GAdsLibManager)));
		}

		// The config URL and a banner's point and size reach the library; Instance is one manager that stays.
		[Fact]
		public void ConfigUrlAndBannerPointReachTheLibraryAndInstanceStaysOne()
		{
			GAdsLibManager.LoadAdsConfig("http://ads.test/config.json");
			GAdsLibManager.StartServingAds(10, 20, GAdsLibManager.AdSize.Android, false);
			Assert.Equal(new[] { "CallStatic loadAdsConfig", "CallStatic startServingAds" }, AdsCalls());
			// The activity argument is skipped, so each row holds only the arguments that follow
			// it.
			var args = AndroidJavaObject.Calls.Where(c => c.className == "com.gi.adslibrary.AdsLibBinding").Select(c => c.args.Skip(1).ToArray()).ToArray();
			Assert.Equal(new object[] { "http://ads.test/config.json", false }, args[0]);
			// The x, y and size arguments reach the library in that order, with AdSize.Android
			// passed as 4.
			Assert.Equal(new object[] { 10, 20, 4 }, args[1]);
			Assert.Same(GAdsLibManager.Instance, GAdsLibManager.Instance);
		}

		[Fact]
		public void AdButtonShowsTheCachedInterstitialAndCachesTheNextLater()
		{
			GameObject boton = null;
			Host.Build(() => boton = Boton<ActivarPubli>("Publi"));
			Host.Step();
			Host.Click(boton);
			// At 2.9 s after the click, only the show call has been made.
			Host.Run(2.9f);
			Assert.Equal(new[] { "CallStatic showCachedInterstitial" }, AdsCalls());
			// By 3.1 s the next interstitial has been cached, so the delay before caching falls
			// between those two times.
			Host.Run(0.2f);
			Assert.Equal(new[] { "CallStatic showCachedInterstitial", "CallStatic cacheInterstitial" }, AdsCalls());
		}

		[Fact]
		public void LinkButtonsOpenTheirAddressesAndRateAppHidesAfterwards()
		{
			GameObject gc = null, fb = null, tw = null;
			Host.Build(() =>
			{
				gc = Boton<LlamarGameCenter>("GameCenter");
				fb = Boton<FacebookURL>("Rate");
				tw = Boton<Twitter>("Twitter");
			});
			Host.Step();
			// The expected addresses for Rate and Twitter are read from the components' own URL
			// fields rather than written out here; the GameCenter button is expected to open
			// "gamecenter:".
			string[] urls = { "gamecenter:", fb.GetComponent<FacebookURL>().URL, tw.GetComponent<Twitter>().URL };
			Host.Click(gc);
			Host.Click(fb);
			Host.Click(tw);
			Host.Step();
			// The addresses must appear in the same order as the clicks.
			Assert.Equal(urls, Host.OpenedURLs);
			Assert.Equal(1, PlayerPrefs.GetInt("RateApp"));
			// Unity-style null comparison: the Rate button has been destroyed by the end of the
			// step after its click.
			Assert.True(fb == null);
			// Once RateApp is 1, a newly built Rate button removes itself on its first step.
			Host.Build(() => fb = Boton<FacebookURL>("Rate"));
			Host.Step();
			Assert.True(fb == null);
		}
	}
}
