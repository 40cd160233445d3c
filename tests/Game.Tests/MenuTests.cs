/*
 * Drives the menu, sound, reset, back-key and sliding-panel scripts through the simulated host.
 * Each test builds a scene with Host.Build and wires the components' fields by hand. It then
 * advances frames with Host.Step or Host.Run and clicks objects by name. Finally it asserts on
 * active flags, header text, saved preferences and the loaded levels. Menu keeps the objects it
 * builds in instance fields, and SoundMenu keeps them in static ones, so the tests can inspect
 * them later. Level is not built up front: it is registered as a scene builder and runs only when
 * scene 5 loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : GameTest
	{
		/// <summary>
		/// Creates the object through Obj with the given component types and, when a parent is
		/// given, puts it under that parent's transform; with a null parent the object stays at the
		/// scene root.
		/// </summary>
		static GameObject In(GameObject parent, string name, params System.Type[] types)
		{
			GameObject go = Obj(name, null, types);
			if (parent != null) go.transform.parent = parent.transform;
			return go;
		}
		/// <summary>
		/// GameObject.Find returns the first active match or null, so the names clicked here must
		/// be unique and active in the built scene.
		/// </summary>
		static GameObject G(string name) { return GameObject.Find(name); }
		/// <summary>
		/// Reads the header label's text; if LabelCabecera is missing, G returns null and this
		/// throws.
		/// </summary>
		static string Header() { return G("LabelCabecera").GetComponent<Text>().text; }

		/// <summary>
		/// Filled by Menu; xUnit makes a new test-class instance per test, so each test sees only
		/// its own scene's objects.
		/// </summary>
		GameObject cabecera, inicio, menu, galaxia, stardust, monedas, gear;
		Image fundido;

		// The main menu scene: header with Back (Salir) and the shop button, the panels, and the buttons between them.
		void Menu()
		{
			// One Host.Step after the build lets the first frame pass before the tests assert the
			// start state.
			Host.Build(() =>
			{
				// The fade image starts opaque black; the first test expects its alpha to be 0
				// after that first frame.
				fundido = Add<Image>("FundidoNegro");
				fundido.color = Color.black;
				Add<Text>("LabelCabecera");
				cabecera = In(null, "Cabecera");
				inicio = In(null, "PanelInicio", typeof(Image));
				menu = In(null, "PanelMenu", typeof(Image));
				galaxia = In(null, "PanelGalaxia", typeof(Image));
				stardust = In(null, "PanelStardust");
				monedas = In(null, "PanelMonedas");
				gear = In(null, "PanelGear");
				// Back button: both its origin and galaxy panel are the galaxy, its destination is
				// the menu, and it knows both shop panels so it can return from either.
				var salir = In(cabecera, "Salir").AddComponent<ActivarCamara>();
				salir.CamaraOrigen = salir.CamaraGalaxia = galaxia;
				salir.CamaraDestino = menu;
				salir.CamaraItemStardust = stardust;
				salir.CamaraItemTienda = monedas;
				// Shop button: opens the stardust shop from the galaxy.
				var tienda = In(cabecera, "BotonTienda").AddComponent<ActivarCamaraTienda>();
				tienda.CamaraOrigen = galaxia;
				tienda.CamaraDestinoTienda1 = stardust;
				// The coin button sits inside the stardust panel and holds the shop button's
				// script, so both shop levels share one set of camera fields.
				var monedasBoton = In(stardust, "BotonMonedas").AddComponent<ActivarCamaraTiendaMonedas>();
				monedasBoton.Tienda = true;
				monedasBoton.CamaraOrigenTienda2 = stardust;
				monedasBoton.CamaraDestinoTienda2 = monedas;
				monedasBoton.ScriptCamaraTienda = tienda;
				// The play button carries two scripts: StartedNewGame, with the start panel,
				// galaxy, header and fade, and ActivarOtrasCamaras, which switches from the menu
				// to the galaxy.
				GameObject jugar = In(menu, "BotonJugar");
				var started = jugar.AddComponent<StartedNewGame>();
				started.CamaraOrigen = inicio.GetComponent<Image>();
				started.CamaraDestino = galaxia.GetComponent<Image>();
				started.CamaraCabecera = cabecera;
				started.IsStart = true;
				started.FundidoNegro = fundido;
				var otras = jugar.AddComponent<ActivarOtrasCamaras>();
				otras.CamaraOrigen = menu;
				otras.CamaraDestino = galaxia;
				var abrir = In(menu, "BotonGear").AddComponent<ActivarPanelProfiler>();
				abrir.Activar = true;
				abrir.PanelGear = gear;
				// The close button inside the gear panel carries SalirShop; the first test expects
				// it to hide the gear panel.
				In(gear, "Cerrar", typeof(SalirShop));
				// The first test expects exactly these four tagged panels to be inactive after the
				// first frame, once the object carrying ActivarCamaraInicial exists.
				foreach (GameObject p in new[] { galaxia, stardust, monedas, gear }) p.tag = "Camara";
				Add<ActivarCamaraInicial>("Camaras");
			});
			Host.Step();
		}

		[Fact]
		public void MenuButtonsSwitchPanelsAndHeader()
		{
			Menu();
			// Start state: every tagged panel and the start panel are hidden, the header is shown
			// and the fade is fully transparent.
			Assert.False(galaxia.activeSelf || stardust.activeSelf || monedas.activeSelf || gear.activeSelf);
			Assert.False(inicio.activeSelf);
			Assert.True(cabecera.activeSelf);
			Assert.Equal(0f, fundido.color.a);
			Host.Click(G("BotonGear"));
			Assert.True(gear.activeSelf);
			Host.Click(G("Cerrar"));
			Assert.False(gear.activeSelf);

			// Play: the menu hides and the galaxy shows; from there the shop sets the header to
			// STARDUST.
			Host.Click(G("BotonJugar"));
			Assert.False(menu.activeSelf);
			Assert.True(galaxia.activeSelf);
			Host.Click(G("BotonTienda"));
			Assert.False(galaxia.activeSelf);
			Assert.True(stardust.activeSelf);
			Assert.Equal("STARDUST", Header());
			// The first Back goes from the stardust shop to the galaxy with the header GALAXY; the
			// second goes to the menu and hides the header.
			Host.Click(G("Salir"));
			Assert.False(stardust.activeSelf);
			Assert.True(galaxia.activeSelf);
			Assert.Equal("GALAXY", Header());
			Host.Click(G("Salir"));
			Assert.True(menu.activeSelf);
			Assert.False(galaxia.activeSelf);
			Assert.False(cabecera.activeSelf);
		}

		// The coin shop opens from the stardust shop, and Back from it returns to the stardust shop.
		[Fact]
		public void CoinShopBackReturnsToStardustShop()
		{
			Menu();
			Host.Click(G("BotonJugar"));
			Host.Click(G("BotonTienda"));
			// One frame passes after the stardust shop opens and before the coin button is
			// clicked.
			Host.Step();
			Host.Click(G("BotonMonedas"));
			Assert.False(stardust.activeSelf);
			Assert.True(monedas.activeSelf);
			Assert.Equal("SHOP", Header());
			// Back from the coin shop goes one level up, to the stardust shop, and not to the
			// galaxy.
			Host.Click(G("Salir"));
			Assert.False(monedas.activeSelf);
			Assert.True(stardust.activeSelf);
			Assert.Equal("STARDUST", Header());
		}

		/// <summary>
		/// Resets the host with the given preferences and clears the game's static state, so the
		/// next scene starts with only what was saved.
		/// </summary>
		static void NewProcess(string prefs)
		{
			Host.Reset(prefs);
			ResetGameStatics();
		}
		/// <summary>
		/// Static so that NewProcess and the second SoundMenu call can still reach the button; the
		/// two sprites are compared with Assert.Same, so only their identity matters.
		/// </summary>
		static BotonSoundMenu sound;
		static readonly Sprite On = new Sprite(), Off = new Sprite();
		// The menu's boot objects with the start button, and the sound button.
		static void SoundMenu()
		{
			Host.Build(() =>
			{
				Add<ScoreAcumuladoScript>("AcumulacionScore");
				Add<BorrarPlayerPref>("BotonStart").BotonStart = true;
				sound = Obj("BotonSound", null, typeof(Image)).AddComponent<BotonSoundMenu>();
				sound.sonidoOniconSprite = On;
				sound.sonidoOFFiconSprite = Off;
			});
			Host.Step();
		}

		[Fact]
		public void SoundButtonMutesAndTheNextStartKeepsIt()
		{
			SoundMenu();
			// The button shows the On sprite at start; clicking it sets the listener volume to 0,
			// saves SonidoOn as 1 and shows Off.
			Assert.Same(On, sound.GetComponent<Image>().sprite);
			Host.Click(sound.gameObject);
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal(1, PlayerPrefs.GetInt("SonidoOn"));
			Assert.Same(Off, sound.GetComponent<Image>().sprite);
			// One more frame runs before the restart.
			Host.Step();

			// After the restart the saved SonidoOn of 1 keeps the volume at 0 and the Off sprite;
			// a second click sets the volume back to 1 and SonidoOn to 0.
			NewProcess(PrefsFile);
			SoundMenu();
			Assert.Equal(0f, AudioListener.volume);
			Assert.Same(Off, sound.GetComponent<Image>().sprite);
			Host.Click(sound.gameObject);
			Assert.Equal(1f, AudioListener.volume);
			Assert.Equal(0, PlayerPrefs.GetInt("SonidoOn"));
			Assert.Same(On, sound.GetComponent<Image>().sprite);
		}

		// Reset: the start button keeps the progress; the reset button wipes it, writes the defaults, relocks the
		// level buttons and the final planet, keeps the sound setting and, after its fade, loads scene 0.
		[Fact]
		public void ResetButtonWipesProgressAndReloads()
		{
			// Levels 0 and 1 are unlocked in the lock and planet arrays; the crown and completion
			// arrays are all false.
			bool[] open = new bool[20];
			open[0] = open[1] = true;
			PlayerPrefs.SetInt("PrimeraVez", 1);
			PlayerPrefs.SetInt("SonidoOn", 1);
			PlayerPrefs.SetInt("IntroBoss01", 1);
			PlayerPrefs.SetInt("TotalStardusts", 77);
			PlayerPrefsX.SetBoolArray("DatosBloqueo", open);
			PlayerPrefsX.SetBoolArray("DatosPlaneta", open);
			PlayerPrefsX.SetBoolArray("DatosCorona", new bool[20]);
			PlayerPrefsX.SetBoolArray("DatosNivelCompletado", new bool[20]);
			ScoreAcumuladoScript score = null;
			BorrarPlayerPref borrar = null;
			LoadScene nivel = null;
			GameObject final = null;
			Host.Build(() =>
			{
				score = Add<ScoreAcumuladoScript>("AcumulacionScore");
				Add<BorrarPlayerPref>("BotonStart").BotonStart = true;
				borrar = Add<BorrarPlayerPref>("BotonBorrar");
				borrar.FundidoNegro = Add<Image>("FundidoNegro");
				borrar.AudioJuego = Add<AudioSource>("Musica");
				nivel = Obj("Nivel2", "Nivel", typeof(Image)).AddComponent<LoadScene>();
				nivel.NivelDatos = 1;
				nivel.Corona = Add<Image>("Corona");
				nivel.Candado = Add<Image>("Candado");
				nivel.LabelLevel = Add<Text>("Label");
				final = Obj("PlanetaFinal", null);
				borrar.ScriptPlanetaFinal = Add<LoadPlanetFinal>("Final");
				borrar.ScriptPlanetaFinal.PlanetaFinal = final;
				borrar.ScriptPlanetaFinal.NivelDatos = 1;
			});
			Host.Step();
			// Set after the first frame, so the reset must clear an accumulated score of 300 that
			// already exists.
			score.ScoreAcumulado = 300;
			// With level index 1 unlocked, its padlock is hidden and the final planet (data index
			// 1) is shown.
			Assert.False(nivel.Candado.enabled);
			Assert.True(final.activeSelf);
			// The start button leaves TotalStardusts at 77.
			Host.Click(GameObject.Find("BotonStart"));
			Host.Step();
			Assert.Equal(77, PlayerPrefs.GetInt("TotalStardusts"));

			// After the reset click, the TotalStardusts key is gone, IntroBoss01 is 0, SonidoOn
			// keeps its 1 and ActivarDaily is 1. The lock array starts true, false, the padlock
			// shows and the planet hides. The score is 0 and the fade is opaque.
			Host.Click(borrar.gameObject);
			Assert.False(PlayerPrefs.HasKey("TotalStardusts"));
			Assert.Equal(0, PlayerPrefs.GetInt("IntroBoss01"));
			Assert.Equal(1, PlayerPrefs.GetInt("SonidoOn"));
			Assert.Equal(1, PlayerPrefs.GetInt("ActivarDaily"));
			Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("DatosBloqueo")[0..2]);
			Assert.True(nivel.Candado.enabled);
			Assert.False(final.activeSelf);
			Assert.Equal(0, score.ScoreAcumulado);
			Assert.Equal(1f, borrar.FundidoNegro.color.a);
			// No scene has loaded 0.6 s into the fade; by 0.8 s scene 0 has loaded and the music
			// volume is under 0.05.
			Host.Run(0.6f);
			Assert.Empty(Host.LevelsLoaded);
			Host.Run(0.2f);
			Assert.Equal(new[] { "0" }, Host.LevelsLoaded);
			Assert.True(borrar.AudioJuego.volume < 0.05f);
		}

		// A level scene with its pause button, as PausaDot needs it.
		static void Level()
		{
			// Each call makes a fresh Bala prefab, so the five weapon slots hold five distinct
			// objects.
			GameObject Prefab() { return Host.Prefab("Bala"); }
			Obj("FundidoNegro", null, typeof(Image));
			Obj("CountDownText", null, typeof(Image));
			Obj("GuiArma", null, typeof(Image));
			Obj("SliderAmmo", null, typeof(Slider));
			Obj("CamaraDot", null, typeof(AudioHighPassFilter));
			Obj("SpriteComplArma", null);
			Obj("JetPackAnim", null, typeof(ParticleSystem));
			var corazones = Add<DibujadorCorazones>("DibujadorCorazones");
			corazones.CorazonShield = new[] { Add<Image>("C1"), Add<Image>("C2"), Add<Image>("C3") };
			GameObject dot = Obj("Dot", "Player", typeof(tk2dSpriteAnimator), typeof(AnimationManager), typeof(AudioSource));
			GameObject arma = Obj("ArmaDot", null, typeof(MeshRenderer));
			var disparo = dot.AddComponent<DisparoSelectivoIphone>();
			disparo.Armas = new[] { Prefab(), Prefab(), Prefab(), Prefab(), Prefab() };
			disparo.DestelloDisparo = Add<ParticleSystem>("Destello");
			disparo.ArmaDot = arma;
			disparo.ClipDisparo = new[] { new AudioClip() };
			disparo.armaDotSprite = new[] { new Sprite() };
			var control = dot.AddComponent<ControlDotIphone>();
			control.ArmaDot = arma;
			control.AnimJetPack1 = Add<ParticleSystem>("JetPack");
			var pausa = Obj("Pause", null, typeof(Image)).AddComponent<PausaDot>();
			// Marks the level as a world-4 level for PausaDot; the results panel comes with an
			// AnimarMenu.
			pausa.IsWorld4 = true;
			pausa.CamaraEstadisticas = Obj("CamaraEstadisticas", null, typeof(AnimarMenu));
			pausa.ObjetosResucitar = Obj("Resucitar", null);
			pausa.ObjetosPausa = Obj("ObjetosPausa", null);
			pausa.ObjetosFin = Obj("Fin", null);
			pausa.BotonHeart = Obj("BotonHeart", null, typeof(Image)).AddComponent<ShopManager>();
			pausa.BotonHeart.LabelStardust = Add<Text>("LabelHeart");
			// The hearts and the pause button share the same results panel.
			corazones.CamaraEstadisticas = pausa.CamaraEstadisticas;
		}

		/// <summary>
		/// Loads the scene, then holds Escape for one frame and releases it, with a frame after
		/// each step so the manager sees the key both down and up.
		/// </summary>
		static void Back(int level)
		{
			Application.LoadLevel(level);
			Host.Step();
			Input.Press(KeyCode.Escape);
			Host.Step();
			Input.Release(KeyCode.Escape);
			Host.Step();
		}

		// The back key follows the scene index: the main menu (2) quits, menu-like scenes go to MainMenu, levels pause.
		[Fact]
		public void BackKeyQuitsOnMenuGoesToMainMenuAndPausesLevels()
		{
			Host.Build(() => Add<BackAndroidManager>("BackAndroidManager"));
			// Only scene 5 gets content; the other indices load empty apart from the kept manager.
			Host.SceneBuilders["5"] = Level;
			// On scene 9, Escape neither quits nor loads anything, so the list holds only the load
			// of 9.
			Back(9);
			Assert.False(Host.Quitted);
			Assert.Single(Host.LevelsLoaded);
			// From scene 4, Escape loads MainMenu.
			Back(4);
			Assert.Equal("MainMenu", Host.LevelsLoaded[^1]);
			Assert.False(Host.Quitted);
			// In the level, Escape stops time and shows the results panel and its pause group
			// without loading another scene.
			Back(5);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(G("CamaraEstadisticas").activeSelf);
			Assert.True(G("ObjetosPausa").activeSelf);
			Assert.Equal("5", Host.LevelsLoaded[^1]);
			Back(2);
			Assert.True(Host.Quitted);
		}

		// Scenes that hold their own back-key manager leave the kept one alone, however many of them load.
		[Fact]
		public void BackKeyManagerStaysOneAcrossScenesThatHoldOne()
		{
			Host.Build(() => Add<BackAndroidManager>("BackAndroidManager"));
			// Every load of scene 4 adds its own manager.
			Host.SceneBuilders["4"] = () => Add<BackAndroidManager>("BackAndroidManager");
			Back(4);
			Back(4);
			// After two loads of scene 4 only one manager exists, and each Escape still loads
			// MainMenu once.
			Assert.Single(Object.FindObjectsOfType(typeof(BackAndroidManager)));
			Assert.Equal(new[] { "4", "MainMenu", "4", "MainMenu" }, Host.LevelsLoaded);
		}

		// Menu panels slide in and out on unscaled time: a final results panel freezes the game and still slides.
		[Fact]
		public void PanelsSlideInAndOutWhileTimeIsFrozen()
		{
			// The shop panel gets only a return position of 9; the daily panel is marked as the
			// galaxy one; the stats panel slides in to -3 and back to 8 and is the final results
			// panel.
			AnimarPowerUp shop = null, daily = null;
			AnimarMenu stats = null;
			Host.Build(() =>
			{
				shop = Add<AnimarPowerUp>("PanelPowerUp");
				shop.PosXVuelta = 9;
				daily = Add<AnimarPowerUp>("PanelDaily");
				daily.Galaxia = true;
				stats = Add<AnimarMenu>("CamaraEstadisticas");
				stats.PosX = -3;
				stats.PosXVuelta = 8;
				stats.IsFinal = true;
			});
			Host.Step();
			// Starting the final panel's slide sets the time scale to 0, so the next 0.5 s must
			// move the panels on unscaled time.
			stats.AnimarInicio();
			Assert.Equal(0f, Time.timeScale);
			Host.Run(0.5f);
			// The shop panel reaches -8 with no call from the test, the galaxy-marked daily panel
			// stays at 0, and the stats panel reaches its PosX of -3.
			Assert.Equal(-8f, shop.transform.localPosition.x, 3);
			Assert.Equal(0f, daily.transform.localPosition.x);
			Assert.Equal(-3f, stats.transform.localPosition.x, 3);
			// The slides back reach the PosXVuelta values, 8 and 9, while time is still frozen.
			stats.AnimarVuelta(true);
			shop.AnimarVuelta(false);
			Host.Run(0.5f);
			Assert.Equal(8f, stats.transform.localPosition.x, 3);
			Assert.Equal(9f, shop.transform.localPosition.x, 3);
		}
	}
}
