/*
 * Drives the hero's health through the shared level scene. Each hit takes a shield first, then the
 * full hearts from the right. The last heart starts a death: time runs at half speed, control and
 * shooting are disabled and the hero is hidden. After 1.5 s time stops and the revive panel shows.
 * Stardust pays for a revive whose price doubles each time, running out of clock time kills the
 * hero too, and a boss death freezes the clock.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class HeartsTests : DotScene
	{
		/// <summary>
		/// Hits the hero with an enemy bullet, then lets 1.5 s pass so that the next call counts as
		/// a separate hit; two hits with no time between them count once.
		/// </summary>
		void Golpe()
		{
			Host.ControllerHit(Dot, Obj("BalaEnemigo", "ArmaEnemigo", typeof(BoxCollider)));
			Host.Run(1.5f);
		}
		/// <summary>
		/// Stores the hero's flags, shield count, stardust and weapon before Nivel builds the
		/// scene, registers a ReviveAnimation prefab for the revive, and runs the countdown.
		/// </summary>
		void Morir(int stardust, int escudos = 0)
		{
			PlayerPrefs.SetInt("DotInmune", 1);
			PlayerPrefs.SetInt("ShopHeart", escudos);
			PlayerPrefs.SetInt("TotalStardusts", stardust);
			PlayerPrefs.SetString("ShopWeapon", "Machine");
			Host.Resources["ReviveAnimation"] = Host.Prefab("ReviveAnimation", typeof(tk2dSpriteAnimator));
			Nivel();
			Empezar();
		}
		/// <summary>
		/// Reads each image's enabled flag in order, so a row of hearts can be compared as a bool
		/// array.
		/// </summary>
		static bool[] Llenos3(Image[] i) { return i.Select(x => x.enabled).ToArray(); }

		[Fact]
		public void HitsTakeShieldThenHeartsDeathShowsPanelAndStardustRevives()
		{
			// 80 stardust and one bought shield: the revive costs 50 and leaves 30, and the next
			// price shown is 100.
			Morir(80, 1);
			Assert.True(Escudos[0].enabled);
			Golpe();
			Assert.False(Escudos[0].enabled);
			Assert.Equal(0, PlayerPrefs.GetInt("ShopHeart"));
			Assert.Equal(new[] { true, true, true }, Llenos3(Llenos));
			Assert.Null(GameObject.Find("BalaEnemigo"));
			Golpe();
			Golpe();
			Assert.Equal(new[] { true, false, false }, Llenos3(Llenos));
			Assert.Equal(new[] { false, true, true }, Llenos3(Vacios));
			Assert.False(Panel.activeSelf);
			// No time passes after this killing hit, so the half-speed slow motion, the disabled
			// hero and the cleared weapon are already in place when they are checked.
			Host.ControllerHit(Dot, Obj("BalaEnemigo", "ArmaEnemigo", typeof(BoxCollider)));
			Assert.Equal(new[] { false, false, false }, Llenos3(Llenos));
			Assert.Equal(0.5f, Time.timeScale);
			Assert.False(Control.enabled || Disparo.enabled || Dot.renderer.enabled);
			Assert.Equal("none", PlayerPrefs.GetString("ShopWeapon"));
			Host.Run(1.5f);
			Assert.True(Panel.activeSelf && Resucitar.activeInHierarchy);
			Assert.Equal(0f, Time.timeScale);

			Host.Click(Boton);
			Assert.Equal(30, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.False(Resucitar.activeSelf);
			Assert.Equal("100", Boton.GetComponent<BotonRenacer>().LabelStardust.text);
			// The revive gives back one heart, and control returns once the 4.6 s countdown has
			// run again.
			Host.Run(1.5f);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Dot.renderer.enabled);
			Assert.Equal(new[] { true, false, false }, Llenos3(Llenos));
			Host.Run(4.6f);
			Assert.True(Control.enabled && Disparo.enabled);
			float x = Pos(Dot).x;
			Host.Step(10);
			Assert.True(Pos(Dot).x > x);
		}

		void Muerte()
		{
			for (int i = 0; i < 3; i++) Golpe();
			Assert.True(Resucitar.activeInHierarchy);
		}

		[Fact]
		public void ReviveCostsDoubleNextTimeOpensStoreWhenShortAndClearsEnemiesOnScreen()
		{
			// 120 stardust: the first revive costs 50 and leaves 70, which is short of the next
			// price of 100, so the second click opens the store and leaves the hero on the revive
			// panel.
			Morir(120);
			var meteoro = Obj("Meteoro", null, typeof(HermiteTween), typeof(ExplosionRevivir)).GetComponent<ExplosionRevivir>();
			meteoro.ScriptAdjunto = ExplosionRevivir.ScriptAdjuntoEnum.Meteorito;
			// Only the meteor flagged as on screen gets the revive tween.
			meteoro.EnPantalla = true;
			var lejos = Obj("Lejos", null, typeof(HermiteTween), typeof(ExplosionRevivir)).GetComponent<ExplosionRevivir>();
			lejos.ScriptAdjunto = ExplosionRevivir.ScriptAdjuntoEnum.Meteorito;
			Obj("BalaEnemigo", "ArmaEnemigo");
			Muerte();
			Host.Click(Boton);
			Host.Step();
			Assert.Equal(70, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.True(meteoro.GetComponent<HermiteTween>().IsRevivir);
			Assert.False(lejos.GetComponent<HermiteTween>().IsRevivir);
			Assert.Null(GameObject.Find("BalaEnemigo"));
			Host.Run(6f);
			Assert.False(meteoro.GetComponent<HermiteTween>().IsRevivir);
			Host.TriggerEnter(Sensor, Suelo);
			Golpe();
			Assert.True(Resucitar.activeInHierarchy);
			Assert.Null(GameObject.Find("CanvasTiendaItem(Clone)"));
			Host.Click(Boton);
			Assert.NotNull(GameObject.Find("CanvasTiendaItem(Clone)"));
			Assert.Equal(70, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.True(Resucitar.activeInHierarchy);
			Assert.Equal(0f, Time.timeScale);
		}

		[Fact]
		public void TutorialHeroGetsThreeShieldsAndNeverDiesHitsWithinGraceCountOnceAndRefillsStopAtFull()
		{
			Nivel();
			Empezar();
			// Without the DotInmune key this hero starts with all three shields, and the death
			// panel never opens in this test.
			Assert.All(Escudos, e => Assert.True(e.enabled));
			Golpe(); Golpe(); Golpe();
			Assert.All(Escudos, e => Assert.False(e.enabled));
			// Two bullets with no time between them take a single heart.
			Host.ControllerHit(Dot, Obj("Bala1", "ArmaEnemigo"));
			Host.ControllerHit(Dot, Obj("Bala2", "ArmaEnemigo"));
			Assert.Equal(new[] { true, true, false }, Llenos3(Llenos));
			Host.Run(1.5f);
			Golpe(); Golpe(); Golpe();
			Assert.False(Panel.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Control.enabled);
			// Six refills on a row that is missing one heart still leave exactly three full
			// hearts.
			for (int i = 0; i < 6; i++) Corazones.LlenarCorazon();
			Assert.Equal(new[] { true, true, true }, Llenos3(Llenos));
			Golpe();
			Assert.Equal(new[] { true, true, false }, Llenos3(Llenos));
		}

		[Fact]
		public void TimeRunningOutKillsTheHeroAfterRedLastSeconds()
		{
			PlayerPrefs.SetInt("DotInmune", 1);
			Text crono = null;
			// A 12 s clock shows 11 after 1.1 s and turns red at 10; running out takes the same
			// death path as a last hit.
			Nivel(() => { crono = Add<Text>("Crono"); crono.gameObject.AddComponent<Cronometro>().seconds = 12; });
			Host.Run(1.1f);
			Assert.Equal("11", crono.text);
			Assert.NotEqual(Color.red, crono.color);
			Host.Run(1f);
			Assert.Equal("10", crono.text);
			Assert.Equal(Color.red, crono.color);
			Host.Run(10f);
			Assert.Equal("0", crono.text);
			Assert.Equal(0.5f, Time.timeScale);
			Assert.False(Control.enabled);
			Host.Run(1.5f);
			Assert.True(Resucitar.activeInHierarchy);
		}
	
		// In a boss level the hero's death stops the level clock, which the scene holds as "Crono".
		[Fact]
		public void DeathInABossLevelStopsTheClock()
		{
			PlayerPrefs.SetInt("DotInmune", 1);
			Text crono = null;
			Nivel(() => { crono = Add<Text>("Crono"); crono.gameObject.AddComponent<Cronometro>().seconds = 60; });
			Corazones.IsBoss = true;
			Empezar();
			Golpe(); Golpe();
			Host.ControllerHit(Dot, Obj("BalaEnemigo", "ArmaEnemigo", typeof(BoxCollider)));
			Host.Step();
			Assert.False(Control.enabled);
			string parado = crono.text;
			Host.Run(3f);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(parado, crono.text);
		}
	}
}
