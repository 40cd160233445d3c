/*
 * Boots the start-up scene and checks three things: the save defaults written on a first run, what
 * survives when the boot scene loads again in the same run, and what a new run on the same save
 * keeps. It also checks the loader scene's fades and level loads. Boot builds the scene's
 * singletons and steps once. AdsSetUps counts recorded cacheInterstitial calls, so the tests can
 * check that ads are set up once per run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class StartUpTests : GameTest
	{
		// The boot scene: its singletons, the start button and the stardust counter.
		static void Boot()
		{
			Host.Build(() =>
			{
				Add<GameCenterStart>("GameCenterStart");
				Add<TargetFrameStable>("TargetFrameStable");
				Add<BackAndroidManager>("BackAndroidManager");
				Add<ScoreAcumuladoScript>("AcumulacionScore");
				var start = Add<BorrarPlayerPref>("BotonStart");
				start.BotonStart = true;
				start.FundidoNegro = Add<Image>("FundidoNegro");
				Obj("ContadorStardust", null, typeof(Text), typeof(ContadorStardust));
			});
			Host.Step();
		}
		static int AdsSetUps() { return AndroidJavaObject.Calls.Count(c => c.member == "cacheInterstitial"); }

		[Fact]
		public void FirstRunWritesDefaultsLaterRunKeepsThem()
		{
			Boot();
			Assert.Equal(1, PlayerPrefs.GetInt("PrimeraVez"));
			Assert.Equal("Normal", PlayerPrefs.GetString("TrajeDot"));
			Assert.Equal(1, PlayerPrefs.GetInt("ActivarDaily"));
			// The default of -1 tells a key that was never written apart from one written as 0.
			foreach (string k in new[] { "IntroBoss01", "IntroBoss02", "IntroBoss03_01", "IntroBoss03_02", "IntroBoss03_03", "IntroBoss04" })
				Assert.Equal(0, PlayerPrefs.GetInt(k, -1));
			Assert.Equal(20, PlayerPrefsX.GetIntArray("DatosStardust").Length);
			Assert.Equal(20, PlayerPrefsX.GetStringArray("DatosRanking").Count(r => r == "SC"));
			// Bloqueo and Planeta open only the first of their 20 entries; Corona and
			// NivelCompletado have none set.
			foreach (var (k, open) in new[] { ("DatosBloqueo", 1), ("DatosPlaneta", 1), ("DatosCorona", 0), ("DatosNivelCompletado", 0) })
			{
				bool[] a = PlayerPrefsX.GetBoolArray(k);
				Assert.Equal(20, a.Length);
				Assert.Equal(open, a.Count(b => b));
				Assert.Equal(open == 1, a[0]);
			}
			Assert.Equal(999999999, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("999999999", GameObject.Find("ContadorStardust").GetComponent<Text>().text);
			Assert.Equal(1, AdsSetUps());

			// progress made, then the boot scene comes again in the same run: its copies go, ads stay set up once
			PlayerPrefs.SetInt("TotalStardusts", 500);
			PlayerPrefsX.SetBoolArray("DatosBloqueo", new[] { true, true });
			// Level 0 is rebuilt by Boot. timeScale and the frame rate are changed beforehand so
			// that the reload's reset to 1 and 60 can be seen.
			Host.SceneBuilders["0"] = () => Boot();
			Time.timeScale = 0;
			Application.targetFrameRate = 30;
			Application.LoadLevel(0);
			Host.Step(2);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(60, Application.targetFrameRate);
			// The copies from the second boot are gone, and the surviving AcumulacionScore still
			// holds its script.
			Assert.Single(Object.FindObjectsOfType(typeof(GameCenterStart)));
			Assert.Single(Object.FindObjectsOfType(typeof(ScoreAcumuladoScript)));
			Assert.NotNull(GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>());
			Assert.Equal(1, AdsSetUps());

			// a later run: a new process on the same save file keeps the progress
			Host.Reset(PrefsFile);
			ResetGameStatics();
			Boot();
			Assert.Equal(500, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("500", GameObject.Find("ContadorStardust").GetComponent<Text>().text);
			// DatosBloqueo keeps the two entries set above, not 20, so first-run defaults are not
			// written again.
			Assert.Equal(2, PlayerPrefsX.GetBoolArray("DatosBloqueo").Length);
			Assert.Equal(1, AdsSetUps());
		}

		// The loader scene: fades in from black, then fades out and loads the level stored in NivelACargar (the intro, 3, on the very first pass).
		[Fact]
		public void LoaderFadesAndLoadsTheStoredLevel()
		{
			Image Loader()
			{
				Image fade = null;
				Host.Build(() =>
				{
					fade = Add<Image>("FundidoNegro");
					Add<LimpiarEscena>("Limpiar").FundidoNegro = fade;
					Add<IniciarNiveles>("Iniciar").FundidoNegro = Add<Image>("FundidoNivel");
				});
				return fade;
			}
			// After one step the level fade image is clear and the scene fade is nearly opaque.
			// 0.8 seconds later it has faded in, and within another second level 3 loads and
			// NivelACargar is set to 2.
			Image f = Loader();
			Host.Step();
			Assert.Equal(0f, GameObject.Find("FundidoNivel").GetComponent<Image>().color.a);
			Assert.True(f.color.a > 0.9f);
			Host.Run(0.8f);
			Assert.True(f.color.a < 0.1f);
			Host.Run(1f);
			Assert.Equal(new[] { "3" }, Host.LevelsLoaded);
			Assert.Equal(2, PlayerPrefs.GetInt("NivelACargar"));

			// With 8 stored, nothing loads in the first 1.5 seconds. Half a second more finishes
			// the fade to black, loads level 8, records Nivel103 as NivelActual and sets
			// NivelACargar back to 2.
			PlayerPrefs.SetInt("NivelACargar", 8);
			f = Loader();
			Host.Run(1.5f);
			Assert.Single(Host.LevelsLoaded);
			Host.Run(0.5f);
			Assert.Equal(1f, f.color.a);
			Assert.Equal("8", Host.LevelsLoaded.Last());
			Assert.Equal("Nivel103", PlayerPrefs.GetString("NivelActual"));
			Assert.Equal(2, PlayerPrefs.GetInt("NivelACargar"));
		}
	}
}
