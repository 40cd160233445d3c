/*
 * Drives the ship bonus level ("Interludio") on top of NivelTest's shared objects such as Panel,
 * Labels, OFin, ORes, OPausa, BotonPausa and Filtro. Interludio registers a scene builder that
 * wires the ship, fuel slider, bonus score, stars, meteor pool, end statistics and death handler
 * to one another, then loads the level. Meteorito, Aro and Boss add colliding objects to the
 * running scene. Tests move time with Host.Run in seconds or Host.Step in frames while setting
 * touches, and read results back from PlayerPrefs and PlayerPrefsX arrays indexed by level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class ShipTests : NivelTest
	{
		GameObject Nave;
		ControlNave Control;
		Slider Fuel;
		BarraNave Barra;
		EstadisticaBonus Est;
		GameObject PanelTutorial;

		/// <summary>After a first run's boot, loads a ship level (interlude): the ship, fuel bar, bonus score, stars, meteor pool, results and the ship's death/finish.</summary>
		void Interludio(bool boss = false, bool tutorialVisto = true)
		{
			Arranque();
			// Marking the tutorial as seen keeps its panel from opening. The tutorial test passes
			// false to see the first-play path.
			if (tutorialVisto) PlayerPrefs.SetInt("tutorialnave", 1);
			// The builder is stored, so every later LoadLevel("Interludio") rebuilds the scene and
			// repoints these fields at the new objects.
			Host.SceneBuilders["Interludio"] = () =>
			{
				Comun();
				foreach (string n in new[] { "Estrella1", "Estrella2", "Estrella3" }) Hijo(n, Panel, typeof(Image));
				Panel.AddComponent<AdministrarEstrellas>();
				// The stars panel starts hidden and is expected to show with the results.
				Panel.SetActive(false);
				var bonus = Obj("ScoreBonus", null, typeof(Text)).AddComponent<AddScoreBonus>();
				Nave = Obj("Nave", "Player", typeof(BoxCollider), typeof(Animation));
				Nave.transform.position = new Vector3(0, 0, 0);
				Control = Nave.AddComponent<ControlNave>();
				Control.IsBoss = boss;
				Control.SpriteBonus = Obj("SpriteBonus", null, typeof(SmoothMoves.BoneAnimation)).GetComponent<SmoothMoves.BoneAnimation>();
				Control.SonidoCuentaAtras = new[] { new AudioClip(), new AudioClip() };
				Control.FundidoNegro = GameObject.Find("FundidoNegro").GetComponent<Image>();
				Control.ScriptScore = bonus;
				(PanelTutorial = Control.panelTutorial = Obj("PanelTutorial", null)).SetActive(false);
				Fuel = Obj("SliderFuel", null, typeof(Slider)).GetComponent<Slider>();
				Fuel.value = 1;
				Barra = Fuel.gameObject.AddComponent<BarraNave>();
				Barra.enabled = false;
				Barra.ScriptScore = bonus;
				var est = Add<ScriptControlEstrellas>("AdministradorEstrellas");
				est.Estrella = new[] { Obj("E1", null), Obj("E2", null), Obj("E3", null) };
				est.Dot = Nave.transform;
				Add<PoolMeteorito>("PoolMuerteMeteorito").Explosion = Host.Prefab("ExplosionMeteorito");
				Est = Add<EstadisticaBonus>("FinEscena");
				Est.ScriptScroll = Camera.main.GetComponent<ScrollAutomaticoNuevo>();
				Est.LabelEstadisticas = Labels;
				Est.CamaraEstadisticas = Panel;
				Est.Corona = Add<Image>("Corona");
				Est.ObjetosFinal = OFin;
				// The finish writes level data at index 5 and marks planet 4. The first test reads
				// DatosRanking[5], DatosStardust[5], DatosPlaneta[4] and DatosBloqueo[6].
				Est.NivelGuardarDatos = 5;
				Est.NivelPlaneta = 4;
				Est.Estrella1 = Obj("Estrella1", null); Est.Estrella2 = Obj("Estrella2", null); Est.Estrella3 = Obj("Estrella3", null);
				Est.EstrellaColor = new[] { Obj("Color1", null), Obj("Color2", null), Obj("Color3", null) };
				Est.Gema = Obj("Gema", null); Est.GemaColor = Obj("GemaColor", null);
				var muerte = Add<DibujadorCorazonesInterlude>("DibujadorCorazones");
				muerte.CamaraEstadisticas = Panel;
				muerte.ObjetosMorir = ORes;
				muerte.PrefabMorir = Host.Prefab("Morir");
				muerte.ScriptControlNave = Control;
				muerte.LuzRojaSprite = Add<tk2dSprite>("LuzRoja");
				muerte.FundidoNegroSprite = Add<Image>("Fundido2");
				// The death handler uses planet index 6, the same index the boss tests check for a
				// loss or a win.
				muerte.NivelPlaneta = 6;
			};
			Application.LoadLevel("Interludio");
			Host.Step();
		}

		GameObject Meteorito()
		{
			GameObject m = null;
			// A meteor tagged "Meteorito" is built into the running scene and triggers against the
			// ship.
			Host.Build(() => m = Obj("Meteorito", "Meteorito", typeof(BoxCollider), typeof(MeshRenderer), typeof(MeteoritoEspacio)));
			return m;
		}

		GameObject Aro(int estrella)
		{
			GameObject a = null;
			Host.Build(() =>
			{
				a = Obj("Aro", null, typeof(BoxCollider), typeof(MeshRenderer));
				var aro = a.AddComponent<AroNuevointerludio>();
				aro.AroIzquierdaL = Add<tk2dSprite>("AroIzqL"); aro.AroDerechaL = Add<tk2dSprite>("AroDerL");
				aro.AroDerecha = Add<tk2dSprite>("AroDer"); aro.AroIzquierda = Add<tk2dSprite>("AroIzq");
				aro.Aura = Add<tk2dSprite>("Aura");
				aro.ScriptNave = Control;
				aro.DestelloTrail = Add<TrailRenderer>("Trail");
				aro.DestelloAro = Host.Prefab("Destello", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				aro.ScriptColor = Obj("Color", null, typeof(tk2dSpriteSync)).AddComponent<RandomizeColorSprite>();
				aro.ScriptShake = Add<ShakeCamera>("Shake");
				aro.ScriptShake.enabled = false;
				// The star number identifies which star the ring awards; the first test uses 2.
				aro.NumeroEstrella = estrella;
			});
			// One step so the ring's scripts start before the test triggers it.
			Host.Step();
			return a;
		}

		[Fact]
		public void TheShipFliesOnFuelTakesRingsAndMeteorsAndEndsWithItsResults()
		{
			Interludio();
			// The ship holds at x 0 for the first 5 seconds, and by 5.6 seconds the pause button
			// shows and the ship moves forward.
			Host.Run(5f);
			Assert.Equal(0f, Nave.transform.position.x);
			Host.Run(0.6f);
			Assert.True(BotonPausa.GetComponent<Image>().enabled);
			Assert.True(Nave.transform.position.x > 0);

			float y = Nave.transform.position.y;
			// A held touch on the left (x 200) climbs more than 5 units in half a second, and one
			// on the right (x 1000) dives back down.
			Input.SetTouches(new Touch { position = new Vector2(200, 300), phase = TouchPhase.Stationary });
			Host.Run(0.5f);
			Assert.True(Nave.transform.position.y > y + 5);
			Input.SetTouches(new Touch { position = new Vector2(1000, 300), phase = TouchPhase.Stationary });
			Host.Run(0.5f);
			Assert.True(Nave.transform.position.y < y + 2);
			Input.SetTouches();
			Assert.True(Fuel.value < 1f);

			float f = Fuel.value;
			GameObject m = Meteorito();
			Host.TriggerEnter(m, Nave);
			// A meteor hit costs 0.085 fuel.
			Assert.Equal(f - 0.085f, Fuel.value, 3);
			Host.Run(1.5f);

			f = Fuel.value;
			// The ring adds 0.1 fuel and one star, and half a second later speed is above 40. A
			// meteor hit at that speed leaves fuel unchanged.
			Host.TriggerEnter(Aro(2), Nave);
			Assert.Equal(f + 0.1f, Fuel.value, 3);
			Assert.Equal(1, PlayerPrefs.GetInt("TotalEstrellas"));
			Host.Run(0.5f);
			Assert.True(Control.Velocidad > 40);
			f = Fuel.value;
			Host.TriggerEnter(Meteorito(), Nave);
			Host.Step();
			Assert.Equal(f, Fuel.value, 3);

			// With 30 stardust and fuel nearly empty, planet 4 is marked within 0.3 seconds. After
			// 3.1 more seconds the results show, the ship stops and the data above is written.
			Niveles.Stardust = 30;
			Fuel.value = 0.002f;
			Host.Run(0.3f);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosPlaneta")[4]);
			Host.Run(3.1f);
			Assert.True(OFin.activeSelf && Panel.activeSelf);
			Assert.Equal(0f, Control.Velocidad);
			Assert.Equal("A", PlayerPrefsX.GetStringArray("DatosRanking")[5]);
			Assert.Equal(30, PlayerPrefsX.GetIntArray("DatosStardust")[5]);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosBloqueo")[6]);
			Assert.True(Acumulado.ScoreAcumulado > 0);
			Assert.Equal(Acumulado.ScoreAcumulado, PlayerPrefs.GetInt("DatosScore"));
			// The stardust label carries a leading space: " 30".
			Assert.Equal(" 30", Labels[0].text);
			Assert.Equal(Vector3.one, GameObject.Find("E2").transform.localScale);
		}

		[Fact]
		public void OnTheFloorADiveTouchLiftsTheShipUntilItLeaves()
		{
			Interludio();
			Host.Run(5.6f);
			GameObject suelo = Obj("Suelo", "Suelo", typeof(BoxCollider));
			float y = Nave.transform.position.y;
			// Entering the floor while diving holds the ship still for 2 steps. Ten steps of
			// staying on the floor lift it, and after leaving, the held dive drops it more than 3
			// units.
			Host.CollisionEnter(Nave, suelo);
			Input.SetTouches(new Touch { position = new Vector2(1000, 300), phase = TouchPhase.Stationary });
			Host.Step(2);
			Assert.Equal(y, Nave.transform.position.y);
			for (int i = 0; i < 10; i++) { Host.CollisionStay(Nave, suelo); Host.Step(); }
			Assert.True(Nave.transform.position.y > y);
			Host.CollisionExit(Nave, suelo);
			y = Nave.transform.position.y;
			Host.Run(0.5f);
			Input.SetTouches();
			Assert.True(Nave.transform.position.y < y - 3);
		}

		/// <summary>The laser boss with its three cannons, each holding its (inactive) deadly laser.</summary>
		ActivarLaserBoss[] Boss()
		{
			// The cannons are filled in inside the build and returned so tests can read each
			// laser's state.
			var canones = new ActivarLaserBoss[3];
			Host.Build(() =>
			{
				var boss = Obj("BossInterlude", null, typeof(MeshRenderer)).AddComponent<BossInterlude>();
				boss.enabled = false;
				boss.PosDot = Nave.transform;
				boss.ScriptLaser = canones;
				boss.ScriptLaserFinal = new ManejadorLaserInterlude[3];
				for (int i = 0; i < 3; i++)
				{
					var c = canones[i] = Obj("Canyon" + i, null, typeof(AudioSource), typeof(tk2dSprite)).AddComponent<ActivarLaserBoss>();
					c.enabled = false;
					c.FuegoCanyon = Add<tk2dSprite>("Fuego" + i);
					c.Laser = Obj("Laser" + i, null, typeof(BoxCollider));
					c.Laser.SetActive(false);
					(boss.ScriptLaserFinal[i] = c.Laser.AddComponent<ManejadorLaserInterlude>()).ScriptDibujador = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazonesInterlude>();
				}
			});
			// The boss is built disabled and is only made visible here.
			Host.Visible(GameObject.Find("BossInterlude"), true);
			return canones;
		}

		[Fact]
		public void TheLaserBossFiresItsLanesAndALaserKillsTheShip()
		{
			Interludio(true);
			ActivarLaserBoss[] c = Boss();
			// By 1.9 seconds only the middle cannon's laser is on.
			Host.Run(1.9f);
			Assert.True(c[1].Laser.activeSelf);
			Assert.False(c[0].Laser.activeSelf || c[2].Laser.activeSelf);
			// A laser hit deactivates the ship and halves time. After 1.5 seconds time stops, the
			// death results show, the listener is muted and planet 6 stays unmarked.
			Host.TriggerEnter(c[1].Laser, Nave);
			Assert.False(Nave.activeSelf);
			Assert.Equal(0.5f, Time.timeScale);
			Host.Run(1.5f);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Panel.activeSelf && ORes.activeSelf);
			Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
			Assert.False(PlayerPrefsX.GetBoolArray("DatosPlaneta")[6]);
		}

		[Fact]
		public void SurvivingToTheFinalBarrageMarksThePlanetAndLoadsTheNextScene()
		{
			Interludio(true);
			ActivarLaserBoss[] c = Boss();
			// By 46.7 seconds all three lasers fire. A hit at that point marks planet 6 instead of
			// killing the ship, and 4 seconds later level "20" loads at normal time.
			Host.Run(46.7f);
			Assert.True(c[0].Laser.activeSelf && c[1].Laser.activeSelf && c[2].Laser.activeSelf);
			Host.TriggerEnter(c[2].Laser, Nave);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosPlaneta")[6]);
			Host.Run(4f);
			Assert.Equal("20", Host.LevelsLoaded[Host.LevelsLoaded.Count - 1]);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void ASpeedItemSpeedsTheShipAndItsStarsUp()
		{
			Interludio();
			Host.Run(6f);
			ParticleSystem estrellas = null;
			GameObject item = null;
			Host.Build(() =>
			{
				item = Obj("ItemVelocidad", "Item", typeof(BoxCollider), typeof(MeshRenderer));
				item.AddComponent<ItemVelocidadNave>().EstrellasUniverso = estrellas = Obj("Universo", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			});
			Host.Step();
			// Taking the item hides its renderer. About 5 seconds later the ship flies at 60 and
			// the star particles at speed 7.
			Host.TriggerEnter(item, Nave);
			Assert.False(item.GetComponent<MeshRenderer>().enabled);
			Host.Run(5.1f);
			Assert.Equal(60f, Control.Velocidad, 1);
			Assert.Equal(7f, estrellas.startSpeed, 1);
		}

		[Fact]
		public void TheShipTutorialShowsOnlyOnTheFirstPlay()
		{
			// Tutorial not yet seen: the panel is still hidden at 0.7 seconds, shows by 0.9 and
			// stores the seen flag.
			Interludio(false, false);
			Host.Run(0.7f);
			Assert.False(PanelTutorial.activeSelf);
			Host.Run(0.2f);
			Assert.True(PanelTutorial.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("tutorialnave"));
			// On reload the builder repoints PanelTutorial, and with the flag now stored the panel
			// stays hidden for 2 seconds.
			Application.LoadLevel("Interludio");
			Host.Step();
			Host.Run(2f);
			Assert.False(PanelTutorial.activeSelf);
		}

		[Fact]
		public void PausingABonusLevelFreezesItAndResumeFliesOn()
		{
			Interludio();
			Host.Build(() =>
			{
				var p = BotonPausa.AddComponent<PausaBonus>();
				p.CamaraEstadisticas = Panel; p.ObjetosPausa = OPausa; p.ObjetosMorir = ORes; p.ObjetosFinal = OFin;
				p.ScriptAudioHigh = Filtro;
				// Marks the resume button as belonging to a bonus level.
				Reanudar.IsBonus = true;
			});
			Host.Run(6f);
			// After 1.1 seconds paused, time is frozen and the filter cutoff drops to 3000. The
			// pause objects show rather than the death ones, and position and fuel hold.
			Host.Click(BotonPausa);
			float x = Nave.transform.position.x, f = Fuel.value;
			Host.Run(1.1f);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(3000f, Filtro.cutoffFrequency, 1);
			Assert.True(OPausa.activeSelf && !ORes.activeSelf);
			Assert.Equal(x, Nave.transform.position.x);
			Assert.Equal(f, Fuel.value);
			// Resuming restores normal time within half a second, brings back the pause button,
			// hides the panel and lets the ship advance again.
			Host.Click(Reanudar.gameObject);
			Host.Run(0.5f);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(BotonPausa.activeSelf && !Panel.activeSelf);
			Assert.True(Nave.transform.position.x > x);
		}
	}
}
