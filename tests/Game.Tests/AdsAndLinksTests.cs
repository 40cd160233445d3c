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
			return calls.Select(c => c.kind + " " + c.member).ToArray();
		}

		static GameObject Boton<T>(string name) where T : Component { return Obj(name, null, typeof(clicker), typeof(T)); }

		[Fact]
		public void BootCachesAnInterstitialOnceAndALevelStartShowsOne()
		{
			Host.SceneBuilders["Menu"] = () => Add<GameCenterStart>("GameCenter");
			Host.SceneBuilders["Nivel1"] = () => Add<ComprobarPublicidad>("Publicidad");
			Application.LoadLevel("Menu");
			Host.Step(2);
			Assert.Equal(new[] { "CallStatic cacheInterstitial" }, AdsCalls());
			Application.LoadLevel("Menu");
			Host.Step(2);
			Application.LoadLevel("Nivel1");
			Host.Step(2);
			Assert.Equal(new[] { "CallStatic cacheInterstitial", "CallStatic showInterstitial" }, AdsCalls());
			Assert.Single(Object.FindObjectsOfType(typeof(GAdsLibManager)));
		}

		[Fact]
		public void AdButtonShowsTheCachedInterstitialAndCachesTheNextLater()
		{
			GameObject boton = null;
			Host.Build(() => boton = Boton<ActivarPubli>("Publi"));
			Host.Step();
			Host.Click(boton);
			Host.Run(2.9f);
			Assert.Equal(new[] { "CallStatic showCachedInterstitial" }, AdsCalls());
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
			string[] urls = { "gamecenter:", fb.GetComponent<FacebookURL>().URL, tw.GetComponent<Twitter>().URL };
			Host.Click(gc);
			Host.Click(fb);
			Host.Click(tw);
			Host.Step();
			Assert.Equal(urls, Host.OpenedURLs);
			Assert.Equal(1, PlayerPrefs.GetInt("RateApp"));
			Assert.True(fb == null);
			Host.Build(() => fb = Boton<FacebookURL>("Rate"));
			Host.Step();
			Assert.True(fb == null);
		}

		// The final level's end: FinEscena with EstadisticasFinal and the objects it switches, the chrono, camera and score keeper.
		EstadisticasFinal FinalLevel(int score)
		{
			PlayerPrefsX.SetBoolArray("DatosBloqueo", new bool[20]);
			PlayerPrefsX.SetBoolArray("DatosPlaneta", new bool[20]);
			EstadisticasFinal fin = null;
			Host.Build(() =>
			{
				Add<ScoreAcumuladoScript>("AcumulacionScore").ScoreAcumulado = score;
				Obj("Crono", null, typeof(Text), typeof(Cronometro));
				Obj("Camara", "MainCamera", typeof(Camera), typeof(AudioSource));
				Add<Image>("Pause");
				fin = Add<EstadisticasFinal>("FinEscena");
				fin.CamaraEstadisticas = Obj("CamaraEstadisticas", null, typeof(AnimarMenu));
				fin.ObjetosResucitar = fin.ObjetosPausa = fin.ObjetosFin = fin.FlechaIzquierda = fin.FlechaDerecha = Obj("Objetos", null);
				(fin.NewRecord = Add<Text>("NewRecord")).enabled = false;
				fin.LabelMensajeFinal = Add<Text>("Mensaje");
				fin.LabelEstadisticas = new[] { Add<Text>("Segundos"), Add<Text>("Score") };
				fin.LabelEstadisticas[1].gameObject.AddComponent<RandomizeColorLabel>().enabled = false;
				fin.NivelGuardarDatos = 18;
				fin.NivelPlaneta = 19;
			});
			Host.Step();
			return fin;
		}

		[Fact]
		public void FinalResultsReportANewBestScoreToGameCenter()
		{
			PlayerPrefs.SetInt("DatosScore", 4000);
			EstadisticasFinal fin = FinalLevel(5200);
			Host.TriggerEnter(fin.gameObject, Obj("Dot", "Player"));
			Assert.Equal(5200, PlayerPrefs.GetInt("DatosScore"));
			var report = Assert.Single(Social.Reports);
			Assert.Equal(("GC_TotalScore", 5200L), (report.leaderboardID, report.value));
			Assert.True(fin.NewRecord.enabled);
			Assert.Equal(" 5200", fin.LabelEstadisticas[1].text);
		}

		[Fact]
		public void ScoreNotAboveTheBestIsNeitherSavedNorReported()
		{
			PlayerPrefs.SetInt("DatosScore", 6000);
			EstadisticasFinal fin = FinalLevel(5200);
			fin.HacerEstadistica(1);
			Assert.Equal(6000, PlayerPrefs.GetInt("DatosScore"));
			Assert.Empty(Social.Reports);
			Assert.False(fin.NewRecord.enabled);
		}
	}
}
