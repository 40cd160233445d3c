/*
 * Builds a level scene piece by piece for pause tests. Arranque adds the boot objects and Comun
 * adds the parts every level has. Nivel adds both, plus the idle hero and the hearts, then wires
 * each PausaDot on the pause button to the panel and its groups. Because that wiring runs after
 * the optional callback, a test adds its PausaDot there. PauseTests clicks pause and Resume and
 * checks time scale, the audio filter, touch flags, panel position, labels and the saved best
 * score.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>A level's scene after a first run's boot: camera, score keepers, pause button, the results panel
	/// (CamaraEstadisticas: AnimarMenu with its pause group holding Resume, revive and end groups) and, for a normal
	/// level, the hero (scripts idle before GO) and its hearts.</summary>
	public abstract class NivelTest : GameTest
	{
		protected GameObject Dot, Panel, OPausa, OFin, ORes, BotonPausa;
		protected AudioHighPassFilter Filtro;
		protected ManejadorNiveles Niveles;
		protected ScoreAcumuladoScript Acumulado;
		protected Text[] Labels;
		protected Resume Reanudar;

		/// <summary>
		/// Names repeat across calls, so the heart button's and the hearts' images share the names
		/// img0 to img2.
		/// </summary>
		protected static Image[] Imgs(int n) { var a = new Image[n]; for (int i = 0; i < n; i++) a[i] = Add<Image>("img" + i); return a; }
		protected static GameObject Hijo(string name, GameObject parent, params Type[] types) { var g = Obj(name, null, types); g.transform.parent = parent.transform; return g; }

		/// <summary>The boot's score keeper and the first run's save defaults.</summary>
		protected void Arranque()
		{
			Host.Build(() =>
			{
				Acumulado = Add<ScoreAcumuladoScript>("AcumulacionScore");
				// The score keeper's text mesh comes from a TextoScore prefab with a tk2dTextMesh.
				Acumulado.TextoScore = Host.Prefab("TextoScore", typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
				Add<BorrarPlayerPref>("BotonStart").BotonStart = true;
			});
		}

		/// <summary>What every level holds: camera (music, pause filter, scroll), score keeper, labels, pause button, results panel.</summary>
		protected void Comun()
		{
			GameObject cam = Obj("CamaraDot", "MainCamera", typeof(Camera), typeof(AudioSource), typeof(AudioListener), typeof(ScrollAutomaticoNuevo));
			// The filter starts disabled so the pause test can see the pause turn it on.
			Filtro = cam.AddComponent<AudioHighPassFilter>();
			Filtro.enabled = false;
			foreach (string n in new[] { "FundidoNegro", "CountDownText", "GuiArma" }) Add<Image>(n);
			Add<Text>("GuiScore"); Add<Text>("GuiStardust");
			Niveles = Add<ManejadorNiveles>("ManejadorNiveles", "Niveles");
			Niveles.Arma = Obj("Arma", null, typeof(ArmasEstado));
			Labels = new Text[4];
			for (int i = 0; i < 4; i++) Labels[i] = Add<Text>("Label" + i);
			// Label 1 gets a RandomizeColorLabel that starts disabled.
			Labels[1].gameObject.AddComponent<RandomizeColorLabel>().enabled = false;
			BotonPausa = Obj("Pause", null, typeof(Image));
			Panel = Obj("CamaraEstadisticas", null);
			var menu = Panel.AddComponent<AnimarMenu>();
			// The pause test expects the panel at x 20 after Resume, this return position.
			menu.PosXVuelta = 20;
			OPausa = Hijo("ObjetosPausa", Panel);
			OFin = Hijo("ObjetosFin", Panel);
			ORes = Hijo("ObjetosResucitar", Panel);
			// All three groups start hidden; a pause should show only the pause group.
			OPausa.SetActive(false); OFin.SetActive(false); ORes.SetActive(false);
			// Resume and the panel's AnimarMenu point at each other, so the Resume button can
			// slide the panel out.
			Reanudar = Hijo("Resume", OPausa).AddComponent<Resume>();
			Reanudar.ScriptMenu = new[] { menu };
			menu.ScriptResume = Reanudar;
		}

		protected void Nivel(Action mas = null)
		{
			Arranque();
			Host.Build(() =>
			{
				Comun();
				// The ammo slider starts full.
				Obj("SliderAmmo", null, typeof(Slider)).GetComponent<Slider>().value = 1;
				Obj("JetPackAnim", null, typeof(ParticleSystem));
				Dot = Obj("Dot", "Player", typeof(AudioSource));
				var ctl = Dot.AddComponent<ControlDotIphone>();
				var dis = Dot.AddComponent<DisparoSelectivoIphone>();
				// Both hero scripts start disabled, so the hero stays idle; the pause test checks
				// their ActivarTactil flags.
				ctl.enabled = dis.enabled = false;
				dis.Armas = new[] { Host.Prefab("BalaPistolaDot") };
				dis.DestelloDisparo = Obj("Destello", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				dis.ArmaDot = ctl.ArmaDot = Obj("ArmaDot", null, typeof(MeshRenderer));
				dis.ClipDisparo = new[] { new AudioClip() };
				dis.armaDotSprite = new[] { new Sprite() };
				// The heart shop button sits inside the pause group, so it shows only while
				// paused.
				var heart = Hijo("BotonHeart", OPausa, typeof(Image), typeof(Button)).AddComponent<ShopManager>();
				heart.Accion = ShopManager.AccionEnum.Heart;
				heart.HeartShield = Imgs(3);
				heart.LabelStardust = Add<Text>("LabelHeart");
				var cor = Add<DibujadorCorazones>("DibujadorCorazones");
				cor.CorazonShield = Imgs(3);
				cor.CamaraEstadisticas = Panel;
				// The callback runs before the loop below, so any PausaDot it adds is wired too;
				// with no PausaDot the loop does nothing.
				mas?.Invoke();
				foreach (PausaDot p in BotonPausa.GetComponents<PausaDot>())
				{
					p.CamaraEstadisticas = Panel; p.ObjetosPausa = OPausa; p.ObjetosFin = OFin; p.ObjetosResucitar = ORes; p.BotonHeart = heart;
				}
			});
		}

		/// <summary>FinEscena with the level's results (Estadisticas) wired to the panel.</summary>
		protected Estadisticas Resultados(int nivel)
		{
			// Hooks the end-of-level statistics to the same labels, panel and groups as the pause;
			// the level number selects the saved data slot.
			var e = Add<Estadisticas>("FinEscena");
			e.NivelGuardarDatos = nivel;
			e.LabelEstadisticas = Labels;
			e.CamaraEstadisticas = Panel;
			e.Corona = Add<Image>("Corona");
			e.ObjetosPausa = OPausa; e.ObjetosFin = OFin; e.ObjetosResucitar = ORes;
			e.ScriptDibujador = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
			e.Estrella1 = Obj("Estrella1", null); e.Estrella2 = Obj("Estrella2", null); e.Estrella3 = Obj("Estrella3", null);
			e.EstrellaColor = new[] { Obj("Color1", null), Obj("Color2", null), Obj("Color3", null) };
			e.Gema = Obj("Gema", null); e.GemaColor = Obj("GemaColor", null);
			return e;
		}
	}

	public class PauseTests : NivelTest
	{
		[Fact]
		public void PauseStopsTheLevelAndResumeRestoresIt()
		{
			// Level 3's results and a plain PausaDot; a best score of 700 is saved, and after ten
			// frames the run's score is 900.
			Nivel(() => { Resultados(3); BotonPausa.AddComponent<PausaDot>(); });
			PlayerPrefs.SetInt("DatosScore", 700);
			Host.Step(10);
			Acumulado.ScoreAcumulado = 900;

			Host.Click(BotonPausa);
			// 90 frames after the click, time is stopped and the filter is on at 3000 Hz. Touch is
			// off for both hero scripts and only the pause group shows. The pause button hides and
			// the panel rests at -8.
			Host.Step(90);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Filtro.enabled);
			Assert.Equal(3000f, Filtro.cutoffFrequency, 1);
			Assert.False(Dot.GetComponent<ControlDotIphone>().ActivarTactil);
			Assert.False(Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil);
			Assert.True(Panel.activeSelf && OPausa.activeSelf && !OFin.activeSelf);
			Assert.False(BotonPausa.activeSelf);
			Assert.Equal(-8f, Panel.transform.localPosition.x, 2);
			// The run's 900 shows in label 3 and replaces the saved 700, as it is higher.
			Assert.Equal("900", Labels[3].text);
			Assert.Equal(900, PlayerPrefs.GetInt("DatosScore"));

			Host.Click(Reanudar.gameObject);
			// 60 frames after Resume, time runs again and the panel has slid to its return
			// position of 20 and hidden. The pause button shows and touch is back. The filter is
			// back at 10 Hz with Q 1.
			Host.Step(60);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(20f, Panel.transform.localPosition.x, 2);
			Assert.False(Panel.activeSelf);
			Assert.True(BotonPausa.activeSelf);
			Assert.True(Dot.GetComponent<ControlDotIphone>().ActivarTactil);
			Assert.Equal(10f, Filtro.cutoffFrequency, 1);
			Assert.Equal(1f, Filtro.highpassResonaceQ, 1);
		}

		[Fact]
		public void PausingTheFinalLevelShowsTheStoredBestScore()
		{
			Nivel(() =>
			{
				var e = Add<EstadisticasFinal>("FinEscena");
				e.CamaraEstadisticas = Panel;
				e.LabelEstadisticas = Labels;
				// On the final level the pause shows the saved best score, not the current one:
				// with 700 stored and 500 scored, label 1 reads " 700" with a leading space.
				BotonPausa.AddComponent<PausaDot>().isFinal = true;
			});
			PlayerPrefs.SetInt("DatosScore", 700);
			Host.Step(10);
			Acumulado.ScoreAcumulado = 500;
			Host.Click(BotonPausa);
			Host.Step(30);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(" 700", Labels[1].text);
		}
	}
}
