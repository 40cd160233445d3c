/*
 * Exercises the level-select menus on a small scene with a fade image, a music source and a score
 * holder. Level buttons read the stored lock, crown, completion and grade arrays, and the counters
 * add them up. A click on an open button fades out and loads scene "1", storing the wanted level
 * in NivelACargar and skipping a boss intro that has already been seen. The tests also cover the
 * start button's choice of scene, planets unlocked by flag and star count, buttons unlocked by a
 * key named after them, and the delayed, clicked and triggered loaders.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class LevelSelectTests : GameTest
	{
		/// <summary>
		/// Builds a 20-slot flag array with only the given indices set; for example, B(0, 2) opens
		/// levels 0 and 2.
		/// </summary>
		static bool[] B(params int[] open) { var a = new bool[20]; foreach (int i in open) a[i] = true; return a; }
		static void Datos(bool[] bloqueo, bool[] corona, bool[] completado)
		{
			PlayerPrefsX.SetBoolArray("DatosBloqueo", bloqueo);
			PlayerPrefsX.SetBoolArray("DatosCorona", corona);
			PlayerPrefsX.SetBoolArray("DatosNivelCompletado", completado);
		}
		/// <summary>
		/// Name of the last level loaded, or null when none has loaded.
		/// </summary>
		static string Loaded() { return Host.LevelsLoaded.LastOrDefault(); }

		Image fade;
		AudioSource music;
		readonly Sprite panelHecho = new Sprite(), gemaHecha = new Sprite();
		// The level-select scene's shared objects, and what the test adds to it.
		void Escena(System.Action more)
		{
			Host.Build(() =>
			{
				fade = Add<Image>("FundidoNegro");
				music = Add<AudioSource>("CamaraDot");
				Add<ScoreAcumuladoScript>("AcumulacionScore");
				more();
			});
			// The step lets the components set themselves up from the stored data before the test
			// checks them.
			Host.Step();
		}
		/// <summary>
		/// Makes a level button for data index datos that loads scene escena. Its panel and gem
		/// images start with fresh sprites, so a swap to the completed sprites shows up by
		/// identity.
		/// </summary>
		LoadScene Boton(string name, int datos, int escena)
		{
			var b = Obj(name, "Nivel", typeof(Image)).AddComponent<LoadScene>();
			b.GetComponent<Image>().sprite = new Sprite();
			b.NivelDatos = datos;
			b.EscenaACargar = escena;
			b.Corona = Add<Image>(name + "Corona");
			b.Candado = Add<Image>(name + "Candado");
			b.LabelLevel = Add<Text>(name + "Label");
			b.SpriteGema = Add<Image>(name + "Gema");
			b.SpriteGema.sprite = new Sprite();
			b.SpritePanelCompletado = panelHecho;
			b.SpriteGemaConseguida = gemaHecha;
			b.FundidoNegro = fade;
			b.AudioJuego = music;
			return b;
		}
		static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

		[Fact]
		public void LevelButtonsShowSavedStateAndOpenLevelsLoad()
		{
			// Level 0 is open, crowned and completed, level 1 is locked and level 2 is open.
			Datos(B(0, 2), B(0), B(0));
			string[] rank = Enumerable.Repeat("SC", 20).ToArray();
			rank[0] = "A"; rank[1] = "B"; rank[2] = "A+";
			PlayerPrefsX.SetStringArray("DatosRanking", rank);
			PlayerPrefs.SetInt("EstrellasDaily", 2);
			PlayerPrefs.SetInt("DatosScore", 1234);
			PlayerPrefs.SetInt("PrimerosStardusts", 1);
			PlayerPrefs.SetInt("TotalStardusts", 50);
			PlayerPrefs.SetInt("IntroBoss01", 1);
			LoadScene uno = null, dos = null, boss = null;
			Sprite grey = new Sprite(), color = new Sprite();
			Image[] stars = null;
			Escena(() =>
			{
				uno = Boton("Nivel1", 0, 4);
				var admin = uno.gameObject.AddComponent<AdministrarEstrellas>();
				admin.starGrey = grey;
				admin.starColor = color;
				stars = new[] { "Estrella1", "Estrella2", "Estrella3" }.Select(n => Obj(n, null, typeof(Image)).GetComponent<Image>()).ToArray();
				foreach (Image s in stars) s.transform.parent = uno.transform;
				dos = Boton("Nivel2", 1, 6);
				boss = Boton("Boss1", 2, 5);
				boss.Intro = LoadScene.EscenaIntro.IntroBoss01;
				Obj("Estrellas", null, typeof(Text), typeof(ContadorEstrellas));
				Obj("Diamantes", null, typeof(Text), typeof(ContarDiamantes));
				Obj("Score", null, typeof(Text), typeof(ContarScoreTotal));
				Obj("HighScore", null, typeof(Text), typeof(GuiHighScore));
				Obj("Stardust", null, typeof(Text), typeof(ContadorStardust));
			});
			Assert.False(uno.Candado.enabled);
			Assert.True(uno.LabelLevel.enabled);
			Assert.True(uno.Corona.enabled);
			Assert.Same(panelHecho, uno.GetComponent<Image>().sprite);
			Assert.Same(gemaHecha, uno.SpriteGema.sprite);
			// Grade A lights two of the three stars.
			Assert.Equal(new[] { color, color, grey }, stars.Select(s => s.sprite));
			Assert.True(dos.Candado.enabled);
			Assert.False(dos.LabelLevel.enabled);
			Assert.False(dos.Corona.enabled);
			Assert.NotSame(gemaHecha, dos.SpriteGema.sprite);
			// 8 matches A (2) + B (1) + A+ (3) + EstrellasDaily (2), and the single crown gives
			// one diamond.
			Assert.Equal("8", Text("Estrellas"));
			Assert.Equal("1", Text("Diamantes"));
			Assert.Equal("BEST SCORE \n1234", Text("Score"));
			Assert.Equal("1234", Text("HighScore"));
			Assert.Equal("50", Text("Stardust"));

			// A locked button loads nothing, even after 1.5 s.
			Host.Click(dos.gameObject);
			Host.Run(1.5f);
			Assert.Empty(Host.LevelsLoaded);
			// This boss's intro is marked as seen, so after 1 s the click loads scene "1" with
			// NivelACargar at 6, one past the button's scene 5, and leaves the fade black and the
			// music silent.
			Host.Click(boss.gameObject);
			Host.Run(0.5f);
			Assert.Empty(Host.LevelsLoaded);
			Host.Run(0.5f);
			Assert.Equal(new[] { "1" }, Host.LevelsLoaded);
			Assert.Equal(6, PlayerPrefs.GetInt("NivelACargar"));
			Assert.Equal(1f, fade.color.a);
			Assert.Equal(0f, music.volume, 1);
		}

		// The boss-4 intro flag is IntroBoss04 (as BorrarPlayerPref and the intro scene write it): once seen, its level
		// button skips it, however often it is tapped; an unseen intro loads; a world button loads its scene directly.
		[Fact]
		public void SeenBossIntroIsSkippedOnceAndWorldsLoadDirectly()
		{
			Datos(B(0, 1, 2), B(), B());
			PlayerPrefs.SetInt("IntroBoss04", 1);
			LoadScene b = null;
			// Two taps still store 27 + 1 = 28, not 29.
			Escena(() => { b = Boton("Boss4", 0, 27); b.Intro = (LoadScene.EscenaIntro)6; });
			Host.Click(b.gameObject);
			Host.Click(b.gameObject);
			Host.Run(1f);
			Assert.Equal("1", Loaded());
			Assert.Equal(28, PlayerPrefs.GetInt("NivelACargar"));

			// With no IntroBoss02 flag stored, NivelACargar is the button's own scene, 11.
			Escena(() => { b = Boton("Boss2", 1, 11); b.Intro = LoadScene.EscenaIntro.IntroBoss02; });
			Host.Click(b.gameObject);
			Host.Run(1f);
			Assert.Equal(11, PlayerPrefs.GetInt("NivelACargar"));

			// The world button loads scene 10 by name and leaves NivelACargar at the previous 11.
			Escena(() => { b = Boton("Mundo2", 2, 10); b.IsMundo = true; });
			Host.Click(b.gameObject);
			Host.Run(1f);
			Assert.Equal("10", Loaded());
			Assert.Equal(11, PlayerPrefs.GetInt("NivelACargar"));
		}

		// On a first launch no level flags are stored yet: the diamond count shows 0.
		[Fact]
		public void DiamondCountIsZeroBeforeAnyLevelIsStored()
		{
			Escena(() => Obj("Diamantes", null, typeof(Text), typeof(ContarDiamantes)));
			Assert.Equal("0", Text("Diamantes"));
		}

		// CargarEscenaBoton: a bonus level needs TotalEstrellas (else the menu, 2), a seen boss-4 intro jumps to 29,
		// the final button goes to the credits (31) once they are unlocked and five worlds are done.
		[Fact]
		public void StartButtonPicksTheSceneFromStarsIntrosAndWorlds()
		{
			// Builds a fresh scene with one start button configured by set, clicks it, waits 1 s
			// and returns the stored NivelACargar; every case goes through scene "1".
			int Start(System.Action<CargarEscenaBoton> set)
			{
				CargarEscenaBoton c = null;
				Escena(() =>
				{
					c = Add<CargarEscenaBoton>("Boton");
					c.FundidoNegro = fade;
					set(c);
				});
				Host.Click(c.gameObject);
				Host.Run(1f);
				Assert.Equal("1", Loaded());
				return PlayerPrefs.GetInt("NivelACargar");
			}
			// 9 stars are short of the bonus level's 10, so 2 is stored; the click also clears
			// ShopBullet and sets DotInmune.
			PlayerPrefs.SetInt("TotalEstrellas", 9);
			PlayerPrefs.SetInt("ShopBullet", 2);
			Assert.Equal(2, Start(c => { c.IsBonus = true; c.TotalUnlock = 10; c.NivelACargar = 30; }));
			Assert.Equal(0, PlayerPrefs.GetInt("ShopBullet"));
			Assert.Equal(1, PlayerPrefs.GetInt("DotInmune"));
			// With 10 stars the bonus level 30 itself is stored.
			PlayerPrefs.SetInt("TotalEstrellas", 10);
			Assert.Equal(30, Start(c => { c.IsBonus = true; c.TotalUnlock = 10; c.NivelACargar = 30; }));
			PlayerPrefs.SetInt("IntroBoss04", 1);
			Assert.Equal(29, Start(c => { c.NextBoss = true; c.Intro = CargarEscenaBoton.EscenaIntro.IntroBoss04; c.NivelACargar = 26; }));
			PlayerPrefs.SetInt("Creditos", 1);
			PlayerPrefsX.SetBoolArray("DatosNivelCompletado", B(0, 1, 2, 3, 4));
			// With the credits unlocked and levels 0 to 4 completed, the final button goes to 31
			// instead of its scene 5.
			Assert.Equal(31, Start(c => { c.BossFinal = true; c.NivelACargar = 5; }));
		}

		// A planet opens its level panel when DatosPlaneta flags it and the stars reach its count; Back then returns
		// to the galaxy. Short of stars it stays grey and says how many it needs. A bonus planet loads its level at
		// once. The galaxy glows on the last open planet.
		[Fact]
		public void PlanetsOpenWithTheirFlagAndStarCount()
		{
			PlayerPrefsX.SetBoolArray("DatosPlaneta", B(0, 1, 2));
			PlayerPrefs.SetInt("TotalEstrellas", 4);
			GameObject galaxia = null, niveles = null, faltan = null;
			Image[] brillo = null;
			// The planet takes galaxia, niveles and faltan when it is made, so it must be called
			// inside Galaxia after they exist.
			LoadPlanet Planeta(string name, int datos, int estrellas)
			{
				var p = Obj(name, "Planeta", typeof(Image)).AddComponent<LoadPlanet>();
				p.NivelDatos = datos;
				p.EstrellasUnlock = estrellas;
				p.LabelPlaneta = Add<Text>(name + "Label");
				p.LabelPlaneta.text = name.ToUpper();
				p.Candado = Add<Image>(name + "Candado");
				p.TextoBloqueado = "LOCKED";
				p.CamaraOrigen = galaxia;
				p.CamaraDestino = niveles;
				p.PanelEstrellasRestantes = faltan;
				p.textEstrellasRestantes = Add<Text>("TextoFaltan");
				return p;
			}
			void Galaxia(System.Action more)
			{
				Escena(() =>
				{
					Add<Text>("LabelCabecera");
					galaxia = Obj("PanelGalaxia", null);
					niveles = Obj("PanelNiveles", null);
					faltan = Obj("PanelFaltan", null);
					var salir = Add<ActivarCamara>("Salir");
					salir.CamaraGalaxia = galaxia;
					salir.transform.parent = Obj("Cabecera", null).transform;
					Add<ActivarCamaraTienda>("BotonTienda");
					more();
					// The panels are hidden only after more has handed them to the planets.
					niveles.SetActive(false);
					faltan.SetActive(false);
				});
			}
			LoadPlanet mundo2 = null;
			Galaxia(() => mundo2 = Planeta("Mundo2", 1, 5));
			// DatosPlaneta flags Mundo2 (index 1), but 4 stars are short of 5, so it stays locked
			// and its label reads LOCKED.
			Assert.True(mundo2.Islocked);
			Assert.True(mundo2.Candado.enabled);
			Assert.Equal("LOCKED", mundo2.LabelPlaneta.text);
			// Clicking a locked planet shows the missing-stars panel and keeps the galaxy on
			// screen.
			Host.Click(mundo2.gameObject);
			Assert.True(faltan.activeSelf);
			Assert.Equal("You need 5 stars to unlock this planet", Text("TextoFaltan"));
			Assert.True(galaxia.activeSelf);

			PlayerPrefs.SetInt("TotalEstrellas", 5);
			LoadPlanet bonus = null;
			Galaxia(() =>
			{
				mundo2 = Planeta("Mundo2", 1, 5);
				bonus = Planeta("Bonus", 2, 0);
				bonus.IsBonus = true;
				bonus.gameObject.AddComponent<CargarEscenaBonus>().NivelACargar = 33;
				bonus.GetComponent<CargarEscenaBonus>().FundidoNegro = fade;
				Planeta("Mundo4", 3, 0);
				var glow = Add<ActivarBrilloPlaneta>("Brillo");
				glow.BrilloPlaneta = brillo = new[] { Add<Image>("B0"), Add<Image>("B1"), Add<Image>("B2"), Add<Image>("B3") };
			});
			// Glow index 2 is the last of the flagged indices 0 to 2. Mundo4, at index 3, stays
			// locked despite needing 0 stars, because its flag is unset.
			Assert.Equal(new[] { false, false, true, false }, brillo.Select(i => i.enabled));
			Assert.False(mundo2.Candado.enabled);
			Assert.True(GameObject.Find("Mundo4").GetComponent<LoadPlanet>().Islocked);
			// Opening a planet puts its label, MUNDO2, in the header; Salir puts GALAXY back and
			// swaps the panels.
			Host.Click(mundo2.gameObject);
			Assert.Equal("MUNDO2", Text("LabelCabecera"));
			Assert.False(galaxia.activeSelf);
			Assert.True(niveles.activeSelf);
			Host.Click(GameObject.Find("Salir"));
			Assert.Equal("GALAXY", Text("LabelCabecera"));
			Assert.True(galaxia.activeSelf);
			Assert.False(niveles.activeSelf);
			// The bonus planet's CargarEscenaBonus loads scene 33 one step after the click.
			Host.Click(bonus.gameObject);
			Host.Step();
			Assert.Equal("33", Loaded());
		}

		// A DesbloquearNivel button opens when the key named after its object holds 1; a click on it loads its scene.
		[Fact]
		public void UnlockedLevelButtonLoadsAndLockedDoesNothing()
		{
			DesbloquearNivel Boton(string name)
			{
				var d = Add<DesbloquearNivel>(name);
				d.EscenaACargar = 12;
				d.Candado = Add<Image>(name + "Candado");
				d.NivelTexto = Add<Text>(name + "Texto");
				d.LoadingSprite = Obj(name + "Loading", null, typeof(MeshRenderer)).AddComponent<tk2dSpriteAnimator>();
				return d;
			}
			// Only Nivel201 has its key stored, so Nivel202 stays locked.
			PlayerPrefs.SetInt("Nivel201", 1);
			DesbloquearNivel abierto = null, cerrado = null;
			Host.Build(() => { abierto = Boton("Nivel201"); cerrado = Boton("Nivel202"); });
			Host.Step();
			Assert.True(cerrado.Candado.enabled);
			Host.Click(cerrado.gameObject);
			Host.Step();
			Assert.Empty(Host.LevelsLoaded);
			Assert.False(abierto.Candado.enabled);
			Assert.False(abierto.LoadingSprite.renderer.enabled);
			// The loading sprite's renderer turns on at the click, and scene 12 loads one step
			// later.
			Host.Click(abierto.gameObject);
			Assert.True(abierto.LoadingSprite.renderer.enabled);
			Host.Step();
			Assert.Equal("12", Loaded());
		}

		// The other loaders: a delayed loader fades in, waits, fades out and loads (naming the level), a clicked
		// loader and a trigger loader restore the time scale and load theirs.
		[Fact]
		public void DelayClickAndTriggerLoadersLoadTheirScene()
		{
			CargarEscenaDelay delay = null;
			Host.Build(() =>
			{
				delay = Add<CargarEscenaDelay>("Delay");
				delay.NivelACargar = 10;
				delay.TiempoDelay = 1f;
				delay.FundidoNegro = Add<Image>("Fundido");
			});
			// With a 1 s delay nothing has loaded at 1.5 s, and scene 10 has loaded by 2 s.
			Host.Run(1.5f);
			Assert.Empty(Host.LevelsLoaded);
			Host.Run(0.5f);
			Assert.Equal("10", Loaded());
			Assert.Equal("Nivel201", PlayerPrefs.GetString("NivelActual"));
			Assert.Equal(10, PlayerPrefs.GetInt("NivelACargar"));

			Host.Build(() => Obj("Prueba", null, typeof(clicker)).AddComponent<CargarEscenaPrueba>().NivelACargar = 7);
			// Time is stopped before the click so that the assert shows the loader setting it back
			// to 1.
			Time.timeScale = 0;
			Host.Click(GameObject.Find("Prueba"));
			Host.Step();
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("7", Loaded());

			Host.Build(() => Add<CargarEscena>("Portal").NivelACargar = 9);
			Time.timeScale = 0;
			// An object tagged Player entering the portal starts the load.
			Host.TriggerEnter(GameObject.Find("Portal"), Obj("Dot", "Player"));
			Host.Step();
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("9", Loaded());
		}
	}
}
