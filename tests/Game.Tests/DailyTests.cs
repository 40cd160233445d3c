/*
 * Tests the daily-reward flow, which keeps all of its state in PlayerPrefs. ControlarDia, run at
 * launch, compares the saved StartDate with today and updates the streak (RegaloDaily), the
 * pending-claim flag (ActivarDaily) and the last claimed gift (RegaloCompletado). Galaxia is
 * registered as a scene builder, so loading "Galaxia" builds the daily panel, where
 * ActivarDailyRewards claims the reached gift through one of five BotonDaily buttons. Other tests
 * cover the daily button and close button, and the reward-level meteor that grants the prize it
 * shows when shot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class DailyTests : GameTest
	{
		/// <summary>
		/// Galaxia refills this array on every build; index i holds gift i + 1.
		/// </summary>
		readonly BotonDaily[] gifts = new BotonDaily[5];
		Text hearts, bullets, contador;
		GameObject panel;

		/// <summary>
		/// Writes StartDate as daysBack days before today using the current culture's format, which
		/// the test's DateTime.Parse reads back in the same culture. One step lets ControlarDia act
		/// before any preference is read.
		/// </summary>
		void Launch(int daysBack)
		{
			PlayerPrefs.SetString("StartDate", DateTime.Today.AddDays(-daysBack).ToString());
			Host.Build(() => Add<ControlarDia>("ControlarDia"));
			Host.Step();
		}

		// The galaxy scene: the daily panel with its five gifts, the gift labels and the stardust counter.
		void Galaxia()
		{
			hearts = Add<Text>("HeartGalaxia");
			bullets = Add<Text>("BulletGalaxia");
			contador = Add<Text>("Stardust");
			contador.gameObject.AddComponent<ContadorStardust>();
			panel = Obj("PanelDaily", null);
			var anim = panel.AddComponent<AnimarPowerUp>();
			anim.Galaxia = true;
			var rewards = panel.AddComponent<ActivarDailyRewards>();
			rewards.ScriptPowerUp = anim;
			rewards.SpriteInicial = new Image[5];
			rewards.LabelFinal = new Text[4];
			for (int i = 0; i < 5; i++)
			{
				var gift = Add<BotonDaily>("Gift" + (i + 1));
				gift.transform.parent = panel.transform;
				// Casting i + 1 gives gift n the enum value n, matching NumeroRegalo.
				gift.Accion = (BotonDaily.AccionEnum)(i + 1);
				gift.NumeroRegalo = i + 1;
				gift.HeartGalaxia = hearts;
				gift.BulletGalaxia = bullets;
				gift.SpriteBoton = gift.gameObject.AddComponent<Image>();
				gift.FondoBoton = Add<Image>("Fondo" + i);
				gift.FundidoNegro = Add<Image>("Fundido" + i);
				gift.AudioJuego = gift.gameObject.AddComponent<AudioSource>();
				rewards.SpriteInicial[i] = Add<Image>("Inicial" + i);
				rewards.SpriteInicial[i].transform.parent = gift.transform;
				// Only gifts 1 to 4 get a final label, and each one starts disabled.
				if (i < 4) (rewards.LabelFinal[i] = Add<Text>("Label" + i)).enabled = false;
				gifts[i] = gift;
			}
		}

		/// <summary>
		/// 40 frames are enough for the panel to slide to x = −8 and for the pending gift to be
		/// claimed.
		/// </summary>
		void OpenGalaxy() { Application.LoadLevel("Galaxia"); Host.Step(40); }

		[Fact]
		public void NextDayLaunchUnlocksAndClaimsTheReachedGift()
		{
			Host.SceneBuilders["Galaxia"] = Galaxia;
			PlayerPrefs.SetInt("PrimerosStardusts", 1);
			PlayerPrefs.SetInt("RegaloDaily", 1);
			// A launch one day later moves the streak from 1 to 2 and flags a claim. Opening the
			// galaxy then grants gift 2, which is expected to give 2 hearts, lock the button and
			// dim its background to alpha 0.3.
			Launch(1);
			Assert.Equal(2, PlayerPrefs.GetInt("RegaloDaily"));
			Assert.Equal(1, PlayerPrefs.GetInt("ActivarDaily"));
			OpenGalaxy();
			Assert.Equal(-8f, panel.transform.localPosition.x, 3);
			Assert.Equal(0, PlayerPrefs.GetInt("ActivarDaily"));
			Assert.Equal(2, PlayerPrefs.GetInt("ShopHeart"));
			Assert.Equal("2", hearts.text);
			Assert.Equal(2, PlayerPrefs.GetInt("RegaloCompletado"));
			Assert.True(gifts[1].Locked);
			Assert.Equal(0.3f, gifts[1].FondoBoton.color.a, 3);
			// Opening the galaxy again the same day: the gift stays claimed and grants nothing more.
			PlayerPrefs.SetInt("ShopHeart", 0);
			Launch(0);
			OpenGalaxy();
			Assert.True(gifts[1].Locked);
			Assert.Equal(0.3f, gifts[1].FondoBoton.color.a, 3);
			Assert.Equal(0, PlayerPrefs.GetInt("ShopHeart"));
		}

		[Fact]
		public void StreakGrowsByOneDayCapsAtFiveAndRestartsAfterAGap()
		{
			// With no StartDate saved, the first launch stores today and starts the streak at 1; a
			// second launch the same day changes nothing and sets no ActivarDaily key.
			Host.Build(() => Add<ControlarDia>("ControlarDia"));
			Host.Step();
			Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("StartDate")));
			Assert.Equal(1, PlayerPrefs.GetInt("RegaloDaily"));
			Launch(0);
			Assert.Equal(1, PlayerPrefs.GetInt("RegaloDaily"));
			Assert.False(PlayerPrefs.HasKey("ActivarDaily"));
			// A streak of 5 stays 5 on the next day, and StartDate moves to today.
			PlayerPrefs.SetInt("RegaloDaily", 5);
			Launch(1);
			Assert.Equal(5, PlayerPrefs.GetInt("RegaloDaily"));
			Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("StartDate")).Date);
			PlayerPrefs.SetInt("ActivarDaily", 0);
			PlayerPrefs.SetInt("RegaloCompletado", 4);
			// A two-day gap restarts the streak at 1, clears RegaloCompletado and flags a new
			// claim.
			Launch(2);
			Assert.Equal(1, PlayerPrefs.GetInt("RegaloDaily"));
			Assert.Equal(0, PlayerPrefs.GetInt("RegaloCompletado"));
			Assert.Equal(1, PlayerPrefs.GetInt("ActivarDaily"));
		}

		[Fact]
		public void EachGiftGrantsItsRewardAndTheFifthLoadsTheRewardLevel()
		{
			Host.SceneBuilders["Galaxia"] = Galaxia;
			PlayerPrefs.SetInt("PrimerosStardusts", 1);
			PlayerPrefs.SetInt("TotalStardusts", 100);
			// Setting RegaloDaily and ActivarDaily directly lets each gift be claimed without
			// ControlarDia.
			void Claim(int gift)
			{
				PlayerPrefs.SetInt("RegaloDaily", gift);
				PlayerPrefs.SetInt("ActivarDaily", 1);
				OpenGalaxy();
				Assert.Equal(gift, PlayerPrefs.GetInt("RegaloCompletado"));
			}
			Claim(1);
			// Gift 3 is expected to take stardust from 100 to 300 and update the counter text;
			// gift 4 is expected to give one bullet and one heart.
			Claim(3);
			Assert.Equal(300, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("300", contador.text);
			Claim(4);
			Assert.Equal((1, 1), (PlayerPrefs.GetInt("ShopBullet"), PlayerPrefs.GetInt("ShopHeart")));
			Assert.Equal(("1", "1"), (bullets.text, hearts.text));
			Claim(5);
			// Gift 5 has not loaded NivelReward within the 40 frames; 50 frames more at timeScale
			// 0.5 are expected to load it and restore timeScale to 1.
			Assert.DoesNotContain("NivelReward", Host.LevelsLoaded);
			Time.timeScale = 0.5f;
			Host.Step(50);
			Assert.Equal("NivelReward", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void DailyButtonOpensThePanelAndCloseHidesThePopup()
		{
			GameObject boton = null, cerrar = null, popup = null;
			Host.Build(() =>
			{
				popup = Obj("Popup", null);
				panel = Obj("PanelDaily", null);
				panel.AddComponent<AnimarPowerUp>().Galaxia = true;
				boton = Obj("Daily", null, typeof(clicker), typeof(ActivarDaily));
				boton.GetComponent<ActivarDaily>().PanelDaily = panel.GetComponent<AnimarPowerUp>();
				cerrar = Obj("Cerrar", null, typeof(DesactivarDaily));
				cerrar.transform.parent = popup.transform;
			});
			// The panel stays at x = 0 until the button is clicked, then slides to x = −8; Cerrar
			// deactivates its parent popup.
			Host.Step(30);
			Assert.Equal(0f, panel.transform.localPosition.x);
			Host.Click(boton);
			Host.Step(30);
			Assert.Equal(-8f, panel.transform.localPosition.x, 3);
			Host.Click(cerrar);
			Assert.False(popup.activeSelf);
		}

		[Fact]
		public void RewardMeteorGrantsThePrizeItShowsWhenShot()
		{
			PlayerPrefs.SetInt("TotalStardusts", 100);
			Host.Resources["ExplosionPrefab"] = Host.Prefab("ExplosionPrefab", typeof(tk2dSpriteAnimator));
			MeteoritoDailyRewards meteor = null;
			ControlDotIphone control = null;
			Camera camara = null;
			var musica = new AudioClip();
			Host.Build(() =>
			{
				DisparoSelectivoIphone hero = ShopTests.Hero();
				Add<Image>("FundidoNegro");
				Add<Image>("CountDownText");
				Obj("DibujadorCorazones", null);
				Add<ParticleSystem>("JetPackAnim");
				hero.gameObject.AddComponent<tk2dSpriteAnimator>();
				hero.gameObject.AddComponent<AnimationManager>();
				control = hero.gameObject.AddComponent<ControlDotIphone>();
				control.ArmaDot = hero.ArmaDot;
				control.AnimJetPack1 = control.ParticulaSuelo = Add<ParticleSystem>("JetPack");
				control.SonidoCuentaAtras = new AudioClip[2];
				Add<Final>("FinEscena");
				camara = Obj("Camara", "MainCamera", typeof(AudioSource), typeof(ScrollAutomaticoNuevo)).AddComponent<Camera>();
				meteor = Obj("Meteorito", null, typeof(tk2dSprite), typeof(BoxCollider)).AddComponent<MeteoritoDailyRewards>();
				meteor.SpritesRegalo = new tk2dSprite[4];
				// The four prize sprites get ids 20 to 23.
				for (int i = 0; i < 4; i++) (meteor.SpritesRegalo[i] = Add<tk2dSprite>("Regalo" + i)).spriteId = 20 + i;
				meteor.SonidosRegalo = new AudioClip[4];
				meteor.EstrellaPrefab = Obj("Estrella", null);
				meteor.HeartPrefab = Obj("Heart", null);
				meteor.BulletPrefab = Obj("Bullet", null);
				meteor.StardustPrefab = Obj("StardustPrefab", null);
				meteor.EstrellaEstadisticas = meteor.StardustEstadisticas = Obj("Estadisticas", null);
				meteor.HeartEstadisticas = meteor.BulletEstadisticas = new[] { meteor.EstrellaEstadisticas };
				meteor.EstrellaEstadisticas.SetActive(false);
				(meteor.LabelStardust = Add<Text>("LabelStardust")).gameObject.SetActive(false);
				meteor.FuegoJetPack = Obj("Fuego", null);
				meteor.MusicaFinal = musica;
				meteor.ScriptControlDot = control;
				meteor.Particulas = Host.Prefab("Particulas", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				meteor.ScriptSuelo = Add<TriggerSuelo>("TriggerSuelo");
			});
			Host.Step();
			// The reward level starts as any level, with an interstitial (ControlDotIphone).
			Assert.Contains(AndroidJavaObject.Calls, c => c.member == "showInterstitial");
			var shown = meteor.GetComponent<tk2dSprite>();
			// Steps up to 80 frames until the meteor shows id 21, the second prize, before it is
			// shot.
			for (int i = 0; i < 80 && shown.spriteId != 21; i++) Host.Step();
			Host.TriggerEnter(meteor.gameObject, Obj("Bala", "ArmaDot"));
			// Only the shown prize is granted: stardust goes from 100 to 300 and no star, heart or
			// bullet key is written.
			Assert.Equal(300, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.True(meteor.StardustEstadisticas.activeSelf && meteor.LabelStardust.gameObject.activeSelf);
			Assert.False(PlayerPrefs.HasKey("EstrellasDaily") || PlayerPrefs.HasKey("ShopHeart") || PlayerPrefs.HasKey("ShopBullet"));
			Assert.False(control.ActivarTactil);
			// The hit is expected to hide the meteor, stop the camera scroll and disable touch.
			// After 1.3 s the sprite must be unchanged, the meteor destroyed and the final music
			// set on the camera.
			Assert.False(meteor.renderer.enabled || camara.GetComponent<ScrollAutomaticoNuevo>().enabled);
			int id = shown.spriteId;
			Host.Run(1.3f);
			Assert.Equal(id, shown.spriteId);
			Assert.True(meteor == null);
			Assert.Same(musica, camara.GetComponent<AudioSource>().clip);
		}
	}
}
