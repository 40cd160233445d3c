/*
 * Drives each boss fight of the game through a simulated scene by sending the hero's shot trigger
 * messages and advancing simulated time, then asserts health, score, phase, animation and spawned
 * objects. BossScene.Level lays out the parts every boss level shares: camera, score accumulator,
 * an inactive clock, HUD images, the hearts display and the hero "Dot" with its shooting and
 * control components wired to one another. Each boss helper or test calls Level inside Host.Build,
 * adds its own boss object afterwards and hands it Dot, Crono and Suelo. The tests then deliver
 * hits with Shoot or ShootUntil, let time pass with Host.Run or Host.Step, and locate clones by
 * name with Count and Find. The walkthroughs expect each shot to cost 10 health, each shield or
 * round to add 1500 score and the death to add 5000.
 */
using System;
using System.Linq;
using SmoothMoves;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>A boss level as its scene holds it: camera, score, clock, the hero with his HUD, and the boss built by each test.</summary>
	public abstract class BossScene : GameTest
	{
		/// <summary>
		/// Level sets these fields inside the Host.Build callback, so they can only be read after
		/// Build returns. Crono starts inactive, and Stats is the statistics camera handed to the
		/// hearts display.
		/// </summary>
		protected GameObject Dot, Crono, Stats;
		protected ScoreAcumuladoScript Score;
		protected TriggerSuelo Suelo;
		/// <summary>
		/// One static clip serves every test, both as the camera's clip and as each boss's
		/// ShieldDurante sound.
		/// </summary>
		protected static readonly AudioClip Sonido = new AudioClip();

		/// <summary>
		/// Clones of these prefabs are later counted by the name given here plus "(Clone)", e.g.
		/// P("Grupo0") is counted as "Grupo0(Clone)".
		/// </summary>
		protected static GameObject P(string name, params Type[] types) { return Host.Prefab(name, types); }
		/// <summary>
		/// Returns the same object, so creation and deactivation fit in one expression such as
		/// Crono = Off(Obj(...)).
		/// </summary>
		protected static GameObject Off(GameObject go) { go.SetActive(false); return go; }
		/// <summary>
		/// The bar starts full (slider value 1) and inactive; the walkthroughs assert that the
		/// fight turns it on.
		/// </summary>
		protected static HealthBarBoss Bar(string name)
		{
			var go = Obj(name, null, typeof(Slider), typeof(HealthBarBoss));
			go.GetComponent<Slider>().value = 1;
			Off(go);
			return go.GetComponent<HealthBarBoss>();
		}
		protected static float Value(Component bar) { return bar.GetComponent<Slider>().value; }
		/// <summary>
		/// The mesh renderer, collider, rigidbody and audio source come before the boss-specific
		/// types, so every boss has the rigidbody whose velocity the tests assert.
		/// </summary>
		protected static GameObject Boss(string name, params Type[] types)
		{
			return Obj(name, null, new[] { typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource) }.Concat(types).ToArray());
		}
		/// <summary>
		/// Scans every Transform and matches the exact name, so "Grupo0(Clone)" counts only
		/// instances and never the prefab named "Grupo0".
		/// </summary>
		protected static int Count(string name) { return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }
		/// <summary>
		/// Returns null when nothing matches; callers dereference the result at once, so a missing
		/// clone fails the test there.
		/// </summary>
		protected static GameObject Find(string name) { return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name); }

		/// <summary>The hero's shots reaching a target: one trigger message per shot, a frame between them.</summary>
		protected static void Shoot(GameObject target, int shots, string tag = "ArmaDot")
		{
			// Each bullet is destroyed before the frame steps, so at most one test bullet exists
			// at a time. The "Armas" tag, which the BossIphone tests pass, also gets a TriggerStay
			// after the enter.
			for (int i = 0; i < shots; i++)
			{
				var bala = Obj("BalaPistolaDot(Clone)", tag, typeof(BoxCollider));
				Host.TriggerEnter(target, bala);
				if (tag == "Armas") Host.TriggerStay(target, bala);
				UnityEngine.Object.Destroy(bala);
				Host.Step();
			}
		}

		/// <summary>
		/// Checks the condition before every single shot and stops after 5000 shots, so a condition
		/// that is never met ends the loop and lets the next assertion fail instead of hanging.
		/// </summary>
		protected static void ShootUntil(GameObject target, Func<bool> done)
		{
			for (int i = 0; i < 5000 && !done(); i++) Shoot(target, 1);
		}

		/// <summary>
		/// Sets the DotInmune preference before any scene object exists, then builds the shared
		/// parts and stores Score, Crono, Stats, Dot and Suelo for the boss helpers.
		/// </summary>
		protected void Level()
		{
			PlayerPrefs.SetInt("DotInmune", 1);
			Obj("Main Camera", "MainCamera", typeof(Camera), typeof(AudioSource)).GetComponent<AudioSource>().clip = Sonido;
			Score = Add<ScoreAcumuladoScript>("AcumulacionScore");
			Score.TextoScore = P("TextoScore", typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
			// The clock starts inactive; the Mundo1 and Mundo2 walkthroughs expect the boss fight
			// to activate it.
			Crono = Off(Obj("Crono", null, typeof(Text), typeof(Cronometro)));
			foreach (string n in new[] { "FundidoNegro", "CountDownText", "Pause", "GuiArma" }) Obj(n, null, typeof(Image));
			Obj("CamaraDot", null, typeof(AudioHighPassFilter));
			var compl = Add<tk2dSprite>("SpriteComplArma");
			var jet = Add<ParticleSystem>("JetPackAnim");
			var mano = Obj("ArmaDotMano", null, typeof(tk2dSprite), typeof(Animation));
			var ammo = Obj("SliderAmmo", null, typeof(Slider), typeof(Image), typeof(SliderAmmo), typeof(RandomizeColorSlider));
			// The ammo slider starts full, and its empty sprite and colour image are wired here.
			ammo.GetComponent<Slider>().value = 1;
			ammo.GetComponent<SliderAmmo>().SpriteEmpty = Add<tk2dSprite>("Empty");
			ammo.GetComponent<RandomizeColorSlider>().me = ammo.GetComponent<Image>();
			var corazones = Add<DibujadorCorazones>("DibujadorCorazones");
			corazones.CorazonShield = new[] { Add<Image>("Escudo1"), Add<Image>("Escudo2"), Add<Image>("Escudo3") };
			corazones.Corazon1 = new[] { Add<Image>("Lleno1"), Add<Image>("Vacio1") };
			corazones.Corazon2 = new[] { Add<Image>("Lleno2"), Add<Image>("Vacio2") };
			corazones.Corazon3 = new[] { Add<Image>("Lleno3"), Add<Image>("Vacio3") };
			// Disabling the second ("Vacio") image of each heart makes all three hearts start
			// full. The Mundo4 test expects Corazon3[1] to become enabled once the hero has been
			// hit.
			foreach (Image[] c in new[] { corazones.Corazon1, corazones.Corazon2, corazones.Corazon3 }) c[1].enabled = false;
			corazones.CamaraEstadisticas = Stats = Obj("CamaraEstadisticas", null, typeof(AnimarMenu));
			Dot = Obj("Dot", "Player", typeof(MeshRenderer), typeof(tk2dSpriteAnimator), typeof(Animation), typeof(AudioSource),
				typeof(AnimationManager), typeof(DisparoSelectivoIphone), typeof(ControlDotIphone));
			var disparo = Dot.GetComponent<DisparoSelectivoIphone>();
			// Six bullet prefabs, one per weapon slot, match the six GUI sprites and six weapon
			// sprites below; the shot clips array has five entries.
			disparo.Armas = Enumerable.Range(0, 6).Select(i => P("BalaPistolaDot", typeof(ArmasEstado), typeof(Rigidbody), typeof(BoxCollider))).ToArray();
			disparo.DestelloDisparo = Add<ParticleSystem>("Destello");
			disparo.ArmaDot = mano;
			disparo.ClipDisparo = new AudioClip[5];
			disparo.armaDotSprite = new Sprite[6];
			disparo.GUITexturasArmas = Enumerable.Range(0, 6).Select(i => Add<tk2dSprite>("GuiArma" + i)).ToArray();
			disparo.SpriteComplArma = compl;
			disparo.PuntoDisparo = Dot.transform;
			var control = Dot.GetComponent<ControlDotIphone>();
			control.ArmaDot = mano;
			control.AnimArma = mano.GetComponent<Animation>();
			// The same TriggerSuelo goes to the hero's control here and to each boss health script
			// as ScriptSuelo; the walkthroughs check Suelo.FinEscena after the boss dies.
			Suelo = Add<TriggerSuelo>("TriggerSuelo");
			control.TriggerSuelo = Suelo.gameObject;
			control.ParticulaSuelo = Add<ParticleSystem>("ParticulaSuelo");
			control.AnimJetPack1 = jet;
			control.SonidoCuentaAtras = new AudioClip[2];
			control.Prefab = Obj("RootPower", null);
		}
	}

	public class BossTests : BossScene
	{
		/// <summary>
		/// Values are captured in locals inside the Build callback and copied to the out parameters
		/// after it returns, because C# does not allow out parameters inside a lambda.
		/// </summary>
		BossSmooth Mundo1(out EnemyHealth salud, out HealthBarBoss barra)
		{
			BossSmooth boss = null; EnemyHealth h = null; HealthBarBoss bar = null;
			Host.Build(() =>
			{
				Level();
				var go = Boss("BOSS", typeof(BoneAnimation), typeof(BossSmooth), typeof(EnemyHealth));
				boss = go.GetComponent<BossSmooth>();
				boss.Esfera = Add<tk2dSprite>("Esfera");
				bar = Bar("BarraBoss");
				// One bar object serves as both ObjetoHealthBar and BossBar.
				boss.ObjetoHealthBar = boss.BossBar = bar.gameObject;
				boss.Crono = Crono;
				boss.proyectile = P("BalaBoss", typeof(Rigidbody), typeof(BoxCollider));
				boss.PuntoDisparo = Add<Transform>("PuntoDisparo");
				boss.GrupoEnemigos = new[] { P("Grupo0"), P("Grupo1"), P("Grupo2") };
				boss.ShieldDurante = Sonido;
				h = go.GetComponent<EnemyHealth>();
				// Starting at 1250 with 10 per shot, the boss falls in 125 shots: the first hit,
				// 24 shots to the first shield, then four rounds of 25.
				h.SaludMaxima = h.SaludActual = 1250;
				h.LuzAmarilla = Off(Obj("LuzAmarilla", null));
				h.Burbuja = P("Burbuja");
				h.ScriptSuelo = Suelo;
			});
			salud = h; barra = bar;
			return boss;
		}

		[Fact]
		public void Mundo1BossFromFirstHitToDeath()
		{
			BossSmooth boss = Mundo1(out EnemyHealth salud, out HealthBarBoss barra);
			GameObject go = boss.gameObject;
			Host.Visible(go, true);
			Assert.True(barra.gameObject.activeSelf);
			Assert.True(Crono.activeSelf);
			// After three seconds the boss is expected to move at x = 8 and to have fired an
			// object named "Proyectile2", a name without the "(Clone)" suffix.
			Host.Run(3f);
			Assert.Equal(8f, go.rigidbody.velocity.x);
			Assert.Equal(new Vector3(-12, 5, 0), Find("Proyectile2").rigidbody.velocity);
			Shoot(go, 1);
			Assert.Equal(new[] { "body", "patader01", "patader02", "pataizq01", "pataizq02" }, boss.SpriteBoss.ColorChanges.Select(c => c.bone));
			// One shot of 10 against a 1250 maximum is 10 / 1250 = 0.008 of the bar.
			Assert.Equal(1 - 0.008f, Value(barra), 4);
			// The first round needs 24 shots because one hit already landed: 1240 − 240 = 1000.
			// The next rounds go 1000 → 750 → 500. After each shield, 7.5 s is expected to drop
			// the sphere and return Comportamiento to 1.
			for (int escudo = 1; escudo <= 3; escudo++)
			{
				Shoot(go, escudo == 1 ? 24 : 25);
				Assert.True(boss.Esfera.gameObject.activeSelf);
				Assert.Equal(1500 * escudo, Score.ScoreAcumulado);
				Host.Run(7.5f);
				Assert.False(boss.Esfera.gameObject.activeSelf);
				Assert.Equal(1, boss.Comportamiento);
			}
			// One enemy-group clone is expected per shield, three in all.
			Assert.Equal(3, Count("Grupo0(Clone)") + Count("Grupo1(Clone)") + Count("Grupo2(Clone)"));
			// 500 − 250 = 250 is expected to switch the boss to Comportamiento 2 with the "stand2"
			// animation.
			Shoot(go, 25);
			Assert.Equal(250, salud.SaludActual);
			Assert.Equal(2, boss.Comportamiento);
			Assert.False(boss.Esfera.gameObject.activeSelf);
			Assert.Equal("stand2", boss.SpriteBoss.CurrentAnimation);
			Host.Run(2f);
			Assert.Equal(-17f, Find("Proyectile4").rigidbody.velocity.x);
			// 250 − 25 × 10 = 0. The score is expected to be three shields of 1500 plus 5000 for
			// the kill, and the hero's touch shooting switched off.
			Shoot(go, 25);
			Assert.Equal(0, salud.SaludActual);
			Assert.Equal("die", boss.SpriteBoss.CurrentAnimation);
			Assert.Equal(4500 + 5000, Score.ScoreAcumulado);
			Assert.Equal(0f, Value(barra), 3);
			Assert.False(Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil);
			// The clock reading is taken at death; after two more shots and 8 s it must not have
			// moved, and the score must stay 9500.
			float segundos = Crono.GetComponent<Cronometro>().seconds;
			Shoot(go, 2);
			Host.Run(8f);
			Assert.Equal(segundos, Crono.GetComponent<Cronometro>().seconds);
			Assert.Equal(9500, Score.ScoreAcumulado);
			// A destroyed UnityEngine.Object converts to false, so this asserts the boss object
			// has been destroyed.
			Assert.False(go);
			Assert.Equal(1, Count("Burbuja(Clone)"));
			Assert.True(Dot.GetComponent<ControlDotIphone>().IsBurbuja);
			Assert.True(Suelo.FinEscena);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void Mundo1BossHitIntoItsBallPhaseDuringAShieldFiresAgainAfterIt()
		{
			GameObject go = Mundo1(out _, out _).gameObject;
			Host.Visible(go, true);
			Host.Run(1.1f);
			// 100 shots run well past the first shield at 1000 health, so many of them land while
			// the shield is up.
			Shoot(go, 100);
			Host.Run(6f);
			int i = 0;
			while (i++ < 300 && Count("Proyectile2") == 0) Host.Step();
			Assert.Equal(1, Count("Proyectile2"));
		}

		/// <summary>
		/// The boss and its firing point share the position (10, 3, 0). No health value is set
		/// here, so EnemyHealthIphone keeps its own starting value.
		/// </summary>
		BossIphone Iphone(out EnemyHealthIphone h, out GameObject e)
		{
			BossIphone boss = null; EnemyHealthIphone salud = null; GameObject esfera = null;
			Host.Build(() =>
			{
				Level();
				// FuegoJetpack is created only by name and is assigned to no field. Esfera is
				// returned so the test can read its active state.
				Obj("FuegoJetpack", null, typeof(tk2dAnimatedSprite));
				esfera = Obj("Esfera", null);
				var go = Boss("BossIphone", typeof(tk2dSprite), typeof(BossIphone), typeof(EnemyHealthIphone));
				go.transform.position = new Vector3(10, 3, 0);
				boss = go.GetComponent<BossIphone>();
				boss.Dot = Dot;
				boss.PosDot = Dot.transform;
				boss.proyectile = P("BalaBoss", typeof(Rigidbody), typeof(BoxCollider));
				boss.PuntoDisparo = Obj("PuntoDisparo", null);
				boss.PuntoDisparo.transform.position = go.transform.position;
				salud = go.GetComponent<EnemyHealthIphone>();
				salud.Jefe = go;
				salud.Explosion = P("Explosion");
			});
			h = salud; e = esfera;
			return boss;
		}

		[Fact]
		public void OlderBossIphoneSplitsItsShotInThree()
		{
			Iphone(out _, out _);
			Host.Run(2.6f);
			// Three BalaBoss clones after 2.6 s are the split shot named by the test.
			Assert.Equal(3, Count("BalaBoss(Clone)"));
		}

		[Fact]
		public void OlderBossIphoneFromFirstHitToDeath()
		{
			BossIphone boss = Iphone(out EnemyHealthIphone salud, out GameObject esfera);
			GameObject go = boss.gameObject;
			Host.Run(2.1f);
			// After 2.1 s the boss is expected to move at (15, −3, 0) and its shot to fly at (−20,
			// −3, 0).
			Assert.Equal(new Vector3(15, -3, 0), go.rigidbody.velocity);
			Assert.Equal(new Vector3(-20, -3, 0), Find("BalaBoss(Clone)").rigidbody.velocity);
			// Five "Armas" shots, each sent as an enter plus a stay, are expected to leave 250
			// health and switch to Comportamiento 2.
			Shoot(go, 5, "Armas");
			Assert.Equal(250, salud.SaludActual);
			Assert.Equal(2, boss.Comportamiento);
			Assert.Equal(new Vector3(18, 0, 0), go.rigidbody.velocity);
			Host.Run(2f);
			Assert.True(esfera.activeSelf);
			// Two seconds into phase 2 the sphere is expected to be active, with velocity (12, 0,
			// 1).
			Assert.Equal(new Vector3(12, 0, 1), go.rigidbody.velocity);
			Host.Run(6f);
			Assert.Equal(3, boss.Comportamiento);
			Assert.Equal(-25f, Find("BalaBoss(Clone)").rigidbody.velocity.x);
			// 25 more "Armas" shots are expected to destroy the boss, switch off DotEnabled and
			// leave explosion clones.
			Shoot(go, 25, "Armas");
			Assert.False(go);
			Assert.False(boss.DotEnabled);
			Assert.NotEqual(0, Count("Explosion(Clone)"));
		}

		[Fact]
		public void OlderBossCsWithEnemyHealthTakesHitsOnItsBar()
		{
			Boss boss = null; HealthBarBoss bar = null;
			Host.Build(() =>
			{
				Level();
				Obj("Esfera", null);
				var go = Boss("Boss", typeof(tk2dSprite), typeof(Boss), typeof(EnemyHealth));
				boss = go.GetComponent<Boss>();
				boss.ObjetoHealthBar = (bar = Bar("BarraBoss")).gameObject;
				// The bar is switched on here directly, so its value can be read from the first
				// hit.
				bar.gameObject.SetActive(true);
				boss.AnimJetPack = Add<tk2dSprite>("FuegoJetpack");
				boss.proyectile = P("BalaBoss", typeof(Rigidbody), typeof(BoxCollider));
				boss.PuntoDisparo = Obj("PuntoDisparo", null);
			});
			GameObject go = boss.gameObject;
			Host.Run(1f);
			// DotEnabled is expected to be off at 1 s and on by 1.5 s, with the boss moving at x =
			// 15.
			Assert.False(boss.DotEnabled);
			Host.Run(0.5f);
			Assert.True(boss.DotEnabled);
			Assert.Equal(15f, go.rigidbody.velocity.x);
			Shoot(go, 4);
			// Four shots are expected to leave 260 health and a bar value of 1 − 4 × 0.008 =
			// 0.968.
			Assert.Equal(260, go.GetComponent<EnemyHealth>().SaludActual);
			Assert.Equal(1 - 4 * 0.008f, Value(bar), 4);
			Host.Run(2.4f);
			Assert.Equal(3, Count("BalaBoss(Clone)"));
		}

		/// <summary>
		/// vida sets both maximum and current health, which lets one test start at 505 instead of
		/// 1250.
		/// </summary>
		BossWorld2 Mundo2(int vida, out HealthBoss2 salud, out HealthBarBoss barra, out CambiarAlphaDiamante cabezaLaser)
		{
			BossWorld2 boss = null; HealthBoss2 h = null; HealthBarBoss bar = null; CambiarAlphaDiamante cabeza = null; GameObject laser = null;
			Host.Build(() =>
			{
				Level();
				var go = Boss("BOSS2", typeof(BoneAnimation), typeof(BossWorld2), typeof(HealthBoss2));
				go.transform.position = new Vector3(40, 2, 0);
				boss = go.GetComponent<BossWorld2>();
				boss.enabled = false;
				boss.SpriteBoss = go.GetComponent<BoneAnimation>();
				boss.Dot = Dot;
				boss.PuntoDisparoCanyon = go.transform;
				boss.Esfera = Add<tk2dSprite>("Esfera");
				boss.MosquisBoss = P("Mosquis");
				boss.MosquitosBoss = P("Mosquitos");
				boss.ObjetoHealthBar = (bar = Bar("BarraBoss")).gameObject;
				boss.Caparazon = Obj("Caparazon", null);
				boss.Laser = laser = Off(Obj("Laser", null));
				// Two waypoints, at the origin and at (0, 10, 0), are shared by every meteor group
				// and by the boss health path. A meteor group is expected at y = 10 after 3.2 s.
				var camino = new[] { Add<Transform>("W0"), Add<Transform>("W1") };
				camino[1].position = new Vector3(0, 10, 0);
				// There are three meteor groups, one per storm round; round i looks up
				// "Meteoritos" + i + "(Clone)".
				boss.GrupoMeteorito = Enumerable.Range(0, 3).Select(i => P("Meteoritos" + i, typeof(MeshRenderer), typeof(ActivarMeteoritoBoss))).ToArray();
				foreach (GameObject m in boss.GrupoMeteorito) m.GetComponent<ActivarMeteoritoBoss>().Waypoints = camino;
				boss.Proyectil = P("BalaBoss", typeof(Rigidbody));
				boss.Crono = Crono;
				boss.ShieldDurante = Sonido;
				cabeza = Obj("CabezaLaser", null, typeof(tk2dSpriteSync), typeof(CambiarAlphaDiamante)).GetComponent<CambiarAlphaDiamante>();
				cabeza.CabezaLaser = true;
				boss.ScriptAlphaCabezaLaser = cabeza;
				var tormenta = Obj("Tormenta", null, typeof(AudioSource), typeof(Tormenta)).GetComponent<Tormenta>();
				tormenta.LuzAmarilla = Add<Image>("LuzTormenta");
				tormenta.ArenaArriba = Add<ParticleSystem>("Arena");
				tormenta.AnimacionDot = Dot.GetComponent<AnimationManager>();
				tormenta.IsBoss = true;
				tormenta.ScriptBoss = boss;
				boss.ScriptTormenta = tormenta;
				h = go.GetComponent<HealthBoss2>();
				h.SaludMaxima = h.SaludActual = vida;
				h.LuzAmarilla = Off(Obj("LuzAmarilla", null));
				h.Burbuja = P("Burbuja");
				h.ScriptSuelo = Suelo;
				h.Laser = laser;
				h.WaypointBoss = camino;
				h.TiempoPath = 1;
			});
			salud = h; barra = bar; cabezaLaser = cabeza;
			return boss;
		}

		[Fact]
		public void Mundo2BossShieldStormsShellAndLaserToDeath()
		{
			BossWorld2 boss = Mundo2(1250, out HealthBoss2 salud, out HealthBarBoss bar, out CambiarAlphaDiamante cabeza);
			GameObject laser = boss.Laser;
			GameObject go = boss.gameObject;
			Host.Visible(go, true);
			Host.Run(1.1f);
			Assert.True(bar.gameObject.activeSelf);
			Assert.True(Crono.activeSelf);
			float x = go.transform.position.x;
			Host.Run(5.5f);
			Assert.NotEqual(x, go.transform.position.x);
			Assert.Equal(1, Count("Mosquis(Clone)"));
			Assert.Equal(-10f, Find("BalaBoss(Clone)").rigidbody.velocity.x);
			var control = Dot.GetComponent<ControlDotIphone>();
			// Each round, 25 shots take 250 health and raise a shield (1250 → 1000 → 750 → 500).
			// The 5 shots that follow during the storm must leave health unchanged.
			for (int i = 0; i < 3; i++)
			{
				Shoot(go, 25);
				Assert.True(boss.Esfera.gameObject.activeSelf);
				Assert.Equal(1500 * (i + 1), Score.ScoreAcumulado);
				// On the first round only, the boss is reported hidden and then visible again, and
				// the round is expected to go on as usual.
				if (i == 0) { Host.Visible(go, false); Host.Visible(go, true); }
				Host.Run(1.5f);
				Assert.True(control.IsTormenta);
				GameObject grupo = Find("Meteoritos" + i + "(Clone)");
				Host.Visible(grupo, true);
				Shoot(go, 5);
				Assert.Equal(1000 - 250 * i, salud.SaludActual);
				Host.Run(3.2f);
				Assert.Equal(10f, grupo.transform.position.y, 2);
				Host.Run(11f);
				Assert.False(control.IsTormenta);
			}
			// 500 − 10 = 490 is expected to break the shell, giving Comportamiento 2 and the
			// "break" animation; the shell object is destroyed 1.5 s later.
			Shoot(go, 1);
			Assert.Equal(2, boss.Comportamiento);
			Assert.Equal("break", boss.SpriteBoss.CurrentAnimation);
			Host.Run(1.5f);
			Assert.False(boss.Caparazon);
			Host.Run(3f);
			Assert.Equal("preattack_brain", boss.SpriteBoss.CurrentAnimation);
			Host.Run(1.5f);
			// The laser is expected to be on, with the laser head fully opaque, 6 s after the
			// break; 1.25 s later both are expected to be off.
			Assert.True(laser.activeSelf);
			Assert.Equal(1f, cabeza.GetComponent<tk2dSpriteSync>().color.a);
			Host.Run(1.25f);
			Assert.False(laser.activeSelf);
			Assert.Equal(0f, cabeza.GetComponent<tk2dSpriteSync>().color.a);
			// 490 / 10 = 49 shots finish the boss, and the laser object must be destroyed along
			// with it.
			Shoot(go, 49);
			Assert.Equal("die", boss.SpriteBoss.CurrentAnimation);
			Assert.Equal(4500 + 5000, Score.ScoreAcumulado);
			Assert.Equal(0f, Value(bar), 3);
			Assert.False(laser);
			float segundos = Crono.GetComponent<Cronometro>().seconds;
			Host.Run(3f);
			Assert.Equal(segundos, Crono.GetComponent<Cronometro>().seconds);
			Assert.False(go);
			Assert.Equal(1, Count("Burbuja(Clone)"));
			Assert.True(control.IsBurbuja);
			Assert.True(Suelo.FinEscena);
		}

		[Fact]
		public void Mundo2ShellBreaksOnlyWhenHealthLandsOn490()
		{
			// Starting at 505, health steps 505, 495, 485 and so on, so it never equals 490. The
			// shell must therefore survive, Comportamiento must stay 1 and bone caparazon01 must
			// get no colour change.
			BossWorld2 boss = Mundo2(505, out HealthBoss2 salud, out _, out _);
			GameObject go = boss.gameObject;
			Host.Visible(go, true);
			Host.Run(1.1f);
			Shoot(go, 25);
			// 25 shots take 505 to 255.
			Assert.Equal(255, salud.SaludActual);
			ShootUntil(go, () => salud.SaludActual == 0);
			Assert.Equal(1, boss.Comportamiento);
			Assert.True(boss.Caparazon);
			Assert.DoesNotContain(boss.SpriteBoss.ColorChanges, c => c.bone == "caparazon01");
			Assert.Equal("die", boss.SpriteBoss.CurrentAnimation);
			Assert.Equal(3000 + 5000, Score.ScoreAcumulado);
			Host.Run(1.1f);
			Assert.Equal(1, Count("Burbuja(Clone)"));
		}

		[Fact]
		public void Mundo3BossShieldsRaysAndLastPhaseToDeath()
		{
			BossWorld3 boss = null; HealthBoss3 salud = null; HealthBarBoss bar = null;
			Host.Build(() =>
			{
				Level();
				var go = Boss("BOSS3", typeof(BoneAnimation), typeof(BossWorld3), typeof(HealthBoss3));
				go.transform.position = new Vector3(40, 2, 0);
				boss = go.GetComponent<BossWorld3>();
				boss.SpriteBoss = go.GetComponent<BoneAnimation>();
				boss.Dot = Dot;
				boss.Esfera = Add<tk2dSprite>("Esfera");
				boss.Crono = Crono;
				boss.PuntoDisparo = go.transform;
				boss.GrupoRayo = new[] { P("Rayo0"), P("Rayo1"), P("Rayo2") };
				boss.Proyectil = P("BalaBoss", typeof(Rigidbody), typeof(BoxCollider));
				boss.ProyectilPequenyo = P("BalaPequenya", typeof(Rigidbody), typeof(BoxCollider));
				boss.ObjetoHealthBar = (bar = Bar("BarraBoss")).gameObject;
				boss.ShieldDurante = Sonido;
				salud = go.GetComponent<HealthBoss3>();
				salud.SaludMaxima = salud.SaludActual = 1250;
				salud.Burbuja = P("Burbuja");
				salud.ScriptSuelo = Suelo;
			});
			GameObject go = boss.gameObject;
			// One frame is stepped before the boss is reported visible.
			Host.Step();
			Host.Visible(go, true);
			Host.Run(2f);
			Assert.True(bar.gameObject.activeSelf);
			Assert.Equal(-15f, Find("BalaBoss(Clone)").rigidbody.velocity.x);
			string[] ataque = { "DispararBala2", "DispararBala3" };
			for (int i = 0; i < 3; i++)
			{
				// Each round, 25 shots raise a shield and one "Rayo" clone appears. A single shot
				// during the "Protegido" animation must leave health at 1000 − 250 × i.
				Shoot(go, 25);
				Assert.True(boss.Esfera.gameObject.activeSelf);
				Assert.Equal(1500 * (i + 1), Score.ScoreAcumulado);
				if (i == 0) { Host.Visible(go, false); Host.Visible(go, true); }
				Host.Run(1.1f);
				Assert.Equal(1, Count("Rayo" + i + "(Clone)"));
				Assert.Equal("Protegido", boss.SpriteBoss.CurrentAnimation);
				Shoot(go, 1);
				Assert.Equal(1000 - 250 * i, salud.SaludActual);
				Host.Run(9f);
				// Nine seconds after each round, the test expects DispararBala2 (after round 0)
				// and DispararBala3 (after round 1) to be scheduled with Invoke, and never the
				// plain DispararBala.
				if (i < 2) Assert.True(boss.IsInvoking(ataque[i]));
				Assert.False(boss.IsInvoking("DispararBala"));
			}
			// After three rounds at 500 health, phase 3 is expected to show "Recargarse", then
			// "Ultima_Fase" 4.5 s later with the boss sunk below y = −4.
			Assert.Equal(3, boss.Comportamiento);
			Assert.Equal("Recargarse", boss.SpriteBoss.CurrentAnimation);
			Host.Run(4.5f);
			Assert.Equal("Ultima_Fase", boss.SpriteBoss.CurrentAnimation);
			Assert.True(go.transform.position.y < -4);
			Host.Run(4f);
			Host.Run(1.5f);
			Assert.NotEqual(0, Count("BalaPequenya(Clone)"));
			// 50 shots × 10 take the remaining 500 to 0.
			Shoot(go, 50);
			Assert.Equal(0, salud.SaludActual);
			Assert.Equal("Die", boss.SpriteBoss.CurrentAnimation);
			Assert.True(boss.Die);
			Assert.Equal(4500 + 5000, Score.ScoreAcumulado);
			Assert.Equal(0f, Value(bar), 3);
			float segundos = Crono.GetComponent<Cronometro>().seconds;
			// Shoots until the boss object is destroyed; the clock must be frozen, the hero's
			// Velocidad 0 and touch shooting on.
			ShootUntil(go, () => !go);
			Assert.Equal(segundos, Crono.GetComponent<Cronometro>().seconds);
			Assert.Equal(0f, Dot.GetComponent<ControlDotIphone>().Velocidad);
			Assert.False(go);
			Assert.Equal(1, Count("Burbuja(Clone)"));
			Assert.True(Dot.GetComponent<ControlDotIphone>().IsBurbuja);
			Assert.True(Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil);
		}

		[Fact]
		public void Mundo4BossMarkerRoundsToDeath()
		{
			BossWorld4 boss = null; HealthBoss4 salud = null; HealthBarBoss bar = null;
			Host.Build(() =>
			{
				Level();
				var go = Boss("BOSS5", typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(BossWorld4), typeof(HealthBoss4));
				go.transform.position = new Vector3(30, 4, 0);
				boss = go.GetComponent<BossWorld4>();
				boss.Dot = Dot;
				boss.PuntoDisparoCanyon = go.transform;
				boss.Blanco = P("Blanco", typeof(tk2dSprite), typeof(Rigidbody), typeof(BoxCollider), typeof(ManejadorBlancoBoss4));
				boss.Proyectil = P("BalaBoss", typeof(Rigidbody));
				boss.ProyectilPequenyo = P("BalaPequenya", typeof(Rigidbody));
				boss.ObjetoHealthBar = (bar = Bar("BarraBoss")).gameObject;
				boss.Esfera = Add<tk2dSprite>("Esfera");
				boss.Explosion = P("Explosion", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				boss.Crono = Crono;
				boss.ShieldDurante = Sonido;
				salud = go.GetComponent<HealthBoss4>();
				salud.SaludMaxima = salud.SaludActual = 1250;
				salud.Burbuja = P("Burbuja");
				salud.LuzAmarilla = Off(Obj("LuzAmarilla", null));
				salud.ScriptSuelo = Suelo;
				salud.JetPack = Obj("JetPack", null);
				// Six explosion points are created under one shared name.
				salud.PuntosExplosion = Enumerable.Range(0, 6).Select(i => Add<Transform>("PuntoExplosion")).ToArray();
				salud.ExplosionFinal = P("ExplosionFinal", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			});
			GameObject go = boss.gameObject;
			// DibujadorCorazones is the hearts display that Level created.
			var corazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
			Host.Visible(go, true);
			Host.Run(0.8f);
			Assert.True(bar.gameObject.activeSelf);
			Assert.True(Crono.activeSelf);
			Host.Run(4.5f);
			Assert.Equal(-10f, Find("BalaBoss(Clone)").rigidbody.velocity.x);
			for (int ronda = 0; ronda < 4; ronda++)
			{
				// The last round waits 3.6 s before shooting starts.
				if (ronda == 3) Host.Run(3.6f);
				// Round r shoots until health reaches 1000 − 250 × r, i.e. 1000, 750, 500 and 250.
				// The shots that follow, one at once and one 2.1 s later, must not lower it.
				ShootUntil(go, () => salud.SaludActual == 1000 - 250 * ronda);
				Assert.True(boss.Esfera.gameObject.activeSelf);
				Assert.Equal(1500 * (ronda + 1), Score.ScoreAcumulado);
				Shoot(go, 1);
				Assert.Equal(1000 - 250 * ronda, salud.SaludActual);
				if (ronda == 1) { Host.Visible(go, false); Host.Visible(go, true); }
				Host.Run(2.1f);
				Shoot(go, 1);
				Assert.Equal(1000 - 250 * ronda, salud.SaludActual);
				GameObject blanco = Find("Blanco(Clone)");
				// During the shield a "Blanco" marker is expected to be fired at x = 15 and to be
				// gone 6.8 s later.
				Assert.Equal(15f, blanco.rigidbody.velocity.x);
				Host.Run(3.3f);
				// Only in round 0, the marker touches the hero twice, 0.15 s apart: the first
				// touch must leave heart 3 full and the second must empty it.
				for (int i = 0; i < 2 && ronda == 0; i++)
				{
					Host.TriggerStay(blanco, Dot);
					Assert.Equal(i == 1, corazones.Corazon3[1].enabled);
					Host.Run(0.15f);
				}
				Host.Run(3.5f);
				Assert.Equal(0, Count("Blanco(Clone)"));
			}
			Host.Run(1.5f);
			Assert.NotEqual(0, Count("BalaPequenya(Clone)"));
			// The final score expected is five awards of 1500 plus 5000 for the kill.
			ShootUntil(go, () => salud.SaludActual == 0);
			Assert.Equal(5 * 1500 + 5000, Score.ScoreAcumulado);
			Assert.Equal(0f, Value(bar), 3);
			Assert.False(Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil);
			float segundos = Crono.GetComponent<Cronometro>().seconds;
			Host.Run(7.5f);
			Assert.Equal(segundos, Crono.GetComponent<Cronometro>().seconds);
			Assert.False(go);
			Assert.Equal(1, Count("Burbuja(Clone)"));
			Assert.True(Dot.GetComponent<ControlDotIphone>().IsBurbuja);
			Assert.True(Suelo.FinEscena);
		}
	}
}
