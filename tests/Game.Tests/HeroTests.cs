/*
 * DotScene builds, in one Host.Build call, a level scene for the heart and hero tests and keeps
 * its parts in fields. The scene holds the hero with his child sensors, gun and jetpack particles,
 * six weapon prefabs, the ammo slider, the heart drawer and the death panel. Nivel builds the
 * scene, Empezar runs the countdown and lands the hero, and Toque feeds in a touch. HeroTests
 * checks the countdown, walking speed, the camera offset, jetpack flight and fall, the suit clips,
 * the thrust limits and the camera's slide to the left.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>A level scene as it holds the hero (Dot), his gun, the HUD, the heart drawer and the death panel.</summary>
	public abstract class DotScene : GameTest
	{
		protected GameObject Dot, Sensor, Techo, Camara, Suelo, ArmaDot, Compl, Jet, Panel, Resucitar, Boton;
		protected ControlDotIphone Control;
		protected DisparoSelectivoIphone Disparo;
		protected DibujadorCorazones Corazones;
		protected tk2dSpriteAnimator Anim;
		protected Slider Barra;
		protected Image Cuenta, GuiArma, Intro;
		protected readonly GameObject[] Armas = new GameObject[6];
		/// <summary>
		/// Index 0 is the last heart to empty; hits clear index 2 first.
		/// </summary>
		protected readonly Image[] Llenos = new Image[3], Vacios = new Image[3], Escudos = new Image[3];
		/// <summary>
		/// Cuentas holds the sprites for 3, 2, 1 and GO, in that order, as Nivel assigns them.
		/// </summary>
		protected readonly Sprite[] Cuentas = { new Sprite(), new Sprite(), new Sprite(), new Sprite() }, Guis = new Sprite[6];
		protected readonly AudioClip[] Clips = { new AudioClip(), new AudioClip() };

		static Image Img(string name, Transform parent = null) { Image i = Add<Image>(name); i.transform.parent = parent; return i; }
		protected static Vector3 Pos(GameObject go) { return go.transform.position; }

		/// <summary>
		/// extra runs last inside the build, so it can use every field already set and add objects
		/// of its own, such as a level clock.
		/// </summary>
		protected void Nivel(Action extra = null)
		{
			Host.Build(() =>
			{
				Img("FundidoNegro"); Img("Pause");
				Cuenta = Img("CountDownText"); GuiArma = Img("GuiArma");
				Camara = Obj("CamaraDot", "MainCamera", typeof(Camera), typeof(AudioSource), typeof(AudioHighPassFilter), typeof(ScrollAutomaticoNuevo));
				// This distance puts the camera at z = -10 in the hero test.
				Camara.GetComponent<ScrollAutomaticoNuevo>().DistanciaJugador = -10;
				Suelo = Obj("Suelo", "Suelo", typeof(BoxCollider));
				Dot = Obj("Dot", "Player", typeof(CharacterController), typeof(MeshRenderer), typeof(Animation), typeof(tk2dSpriteAnimator),
					typeof(AnimationManager), typeof(AudioSource), typeof(DisparoSelectivoIphone), typeof(ControlDotIphone));
				Anim = Dot.GetComponent<tk2dSpriteAnimator>();
				Control = Dot.GetComponent<ControlDotIphone>();
				Disparo = Dot.GetComponent<DisparoSelectivoIphone>();
				Sensor = Obj("TriggerSuelo", null, typeof(BoxCollider), typeof(TriggerSuelo));
				// The ground sensor starts inactive; the hero test finds it still off at 3.6 s and
				// on after GO.
				Sensor.SetActive(false);
				Techo = Obj("TriggerTecho", null, typeof(BoxCollider), typeof(TriggerTecho));
				ArmaDot = Obj("ArmaDotMano", null, typeof(tk2dSprite), typeof(Animation));
				Compl = Obj("SpriteComplArma", null, typeof(tk2dSprite));
				Jet = Obj("JetPackAnim", null, typeof(ParticleSystem));
				// Parenting these objects to the hero makes them move with him.
				foreach (GameObject g in new[] { Sensor, Techo, ArmaDot, Compl, Jet }) g.transform.parent = Dot.transform;
				Control.ArmaDot = Disparo.ArmaDot = ArmaDot;
				Control.AnimArma = ArmaDot.GetComponent<Animation>();
				Control.TriggerSuelo = Sensor;
				Control.AnimJetPack1 = Jet.GetComponent<ParticleSystem>();
				Control.ParticulaSuelo = Add<ParticleSystem>("PolvoSuelo");
				Control.SonidoCuentaAtras = Clips;
				// With these sprites the countdown image shows sprite1 (Cuentas[2]) at 3.6 s and
				// spriteGo (Cuentas[3]) at 4.6 s.
				Control.sprite3 = Cuentas[0]; Control.sprite2 = Cuentas[1]; Control.sprite1 = Cuentas[2]; Control.spriteGo = Cuentas[3];

				string[] nombres = { "BalaPistolaDot", "BalaTriple", "BalaMetralleta", "BalaMiniMetralleta", "BalaLanzallamas", "BalaPelota" };
				var texturas = new tk2dSprite[6];
				for (int i = 0; i < 6; i++)
				{
					Armas[i] = Host.Prefab(nombres[i], typeof(Rigidbody), typeof(BoxCollider), typeof(ArmasEstado));
					ArmasEstado e = Armas[i].GetComponent<ArmasEstado>();
					// Weapon i gets shot type i through the cast, so the prefab names must follow
					// the enum's order. All six share the same rate, acceleration and timing, and
					// HUD sprite i gets id 10 + i, for example 12 for BalaMetralleta.
					e.Tipo = (ArmasEstado.TiposDisparo)i; e.RatioDisparo = 0.05f; e.Aceleracion = 70; e.ntime = 0.5f;
					texturas[i] = Add<tk2dSprite>("GuiTextura" + i); texturas[i].spriteId = 10 + i;
					Guis[i] = new Sprite();
				}
				Disparo.Armas = Armas; Disparo.GUITexturasArmas = texturas; Disparo.armaDotSprite = Guis;
				Disparo.ClipDisparo = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
				Disparo.PuntoDisparo = Add<Transform>("Punto1"); Disparo.PuntoDisparo2 = Add<Transform>("Punto2");
				Disparo.PuntoDisparo3 = Add<Transform>("Punto3"); Disparo.PuntoDisparoMetralleta = Add<Transform>("PuntoM");
				Disparo.PuntoDisparo2.position = new Vector3(0, 1, 0); Disparo.PuntoDisparo3.position = new Vector3(0, -1, 0);
				Disparo.DestelloDisparo = Add<ParticleSystem>("Destello");
				Disparo.SpriteComplArma = Compl.GetComponent<tk2dSprite>();
				GameObject slider = Obj("SliderAmmo", null, typeof(Slider), typeof(SliderAmmo), typeof(RandomizeColorSlider));
				Barra = slider.GetComponent<Slider>();
				slider.GetComponent<RandomizeColorSlider>().me = Img("Relleno");
				slider.GetComponent<SliderAmmo>().SpriteEmpty = Add<tk2dSprite>("Empty");

				Corazones = Add<DibujadorCorazones>("DibujadorCorazones");
				Corazones.gameObject.AddComponent<AudioSource>();
				// The shield images start disabled, and the game shows one per stored shield; for
				// example, ShopHeart = 1 lights Escudos[0].
				for (int i = 0; i < 3; i++) { Llenos[i] = Img("Lleno" + i); Vacios[i] = Img("Vacio" + i); Escudos[i] = Img("Escudo" + i); Escudos[i].enabled = false; }
				Corazones.Corazon1 = new[] { Llenos[0], Vacios[0] }; Corazones.Corazon2 = new[] { Llenos[1], Vacios[1] };
				Corazones.Corazon3 = new[] { Llenos[2], Vacios[2] }; Corazones.CorazonShield = Escudos;
				GameObject tienda = Obj("BotonHeart", null); tienda.SetActive(false);
				Corazones.BotonHeart = tienda.AddComponent<ShopManager>();
				Corazones.PrefabMorir = Host.Prefab("DotMuerte");
				Corazones.IsWorld4 = true;
				Panel = Obj("CamaraEstadisticas", null, typeof(AnimarMenu));
				// Resucitar sits under the panel, and the buttons sit under Resucitar, so
				// Resucitar.activeInHierarchy is true only when both Resucitar and the panel are
				// active.
				Resucitar = Obj("Resucitar", null); Resucitar.transform.parent = Panel.transform; Resucitar.SetActive(false);
				GameObject marco = Obj("Marco", null); marco.transform.parent = Resucitar.transform;
				Boton = Obj("BotonRenacer", null, typeof(BotonRenacer)); Boton.transform.parent = marco.transform;
				Obj("BotonTienda", null, typeof(GetMoreStardust)).transform.parent = marco.transform;
				Boton.GetComponent<BotonRenacer>().LabelStardust = Add<Text>("PrecioRenacer");
				Corazones.CamaraEstadisticas = Panel; Corazones.ObjetosResucitar = Resucitar;
				Corazones.ObjetosPausa = Obj("ObjetosPausa", null); Corazones.ObjetosFin = Obj("ObjetosFin", null);
				extra?.Invoke();
			});
		}

		/// <summary>Runs the 3-2-1-GO countdown and lands the hero's ground sensor on the ground, as the engine reports it.</summary>
		protected void Empezar(float segundos = 4.6f)
		{
			// 4.6 s covers the whole countdown; a caller that has already run part of it passes
			// the rest, as the hero test does with 3.6 s followed by 1 s.
			Host.Run(segundos);
			Host.TriggerEnter(Sensor, Suelo);
			Host.Step();
		}

		protected static void Toque(float x, TouchPhase fase, int frames = 1)
		{
			// Holds one touch at y = 300 for the given frames. x = 100 is on the left half, which
			// drives the jetpack; x = 1000 is not.
			Input.SetTouches(new Touch { position = new Vector2(x, 300), phase = fase });
			Host.Step(frames);
			// Clearing the touches keeps a touch from carrying into later steps.
			Input.SetTouches();
		}
	}

	public class HeroTests : DotScene
	{
		[Fact]
		public void HeroRunsAfterCountdownFliesOnTheJetpackAndFallsBackToTheGround()
		{
			PlayerPrefs.SetString("TrajeDot", "Normal");
			Nivel();
			// Until the countdown ends the hero idles at x = 0.
			Host.Step();
			Assert.Equal("Idle", Anim.CurrentClip.name);
			Host.Run(3.6f);
			Assert.Same(Cuentas[2], Cuenta.sprite);
			Assert.Equal(0f, Pos(Dot).x);
			Assert.False(Sensor.activeSelf);
			Empezar(1f);
			Assert.Same(Cuentas[3], Cuenta.sprite);
			Assert.True(Sensor.activeSelf);
			Assert.Equal("Walk", Anim.CurrentClip.name);
			float x = Pos(Dot).x;
			Host.Run(1f);
			// Walking covers about 15 units a second, and the camera stays 22 units ahead of the
			// hero at z = -10.
			Assert.InRange(Pos(Dot).x - x, 14f, 16f);
			Assert.Equal(Pos(Dot).x + 22f, Pos(Camara).x, 3);
			Assert.Equal(-10f, Pos(Camara).z);

			Toque(100, TouchPhase.Began);
			// Thirty frames of holding lift the hero above y = 5; the ground exit is reported by
			// hand after the lift.
			Toque(100, TouchPhase.Stationary, 30);
			Assert.Equal("Fly", Anim.CurrentClip.name);
			Assert.True(Jet.GetComponent<ParticleSystem>().isPlaying);
			Host.TriggerExit(Sensor, Suelo);
			float alto = Pos(Dot).y;
			Assert.True(alto > 5f, "jetpack lifts: " + alto);
			Toque(100, TouchPhase.Ended);
			Assert.Equal("Fall", Anim.CurrentClip.name);
			Assert.False(Jet.GetComponent<ParticleSystem>().enableEmission);
			int frames = 0;
			while (Pos(Dot).y > 0 && frames++ < 300) Host.Step();
			Assert.True(frames < 300, "gravity brings the hero down");
			Host.TriggerEnter(Sensor, Suelo);
			Assert.Equal("Walk", Anim.CurrentClip.name);
			float y = Pos(Dot).y;
			// On the ground his height holds steady for 0.5 s while he keeps walking.
			Host.Run(0.5f);
			Assert.Equal(y, Pos(Dot).y);
			Assert.True(Pos(Dot).x > x + 20f);
		}

		[Fact]
		public void OtherSuitsPlayTheirOwnClipsAndFlyWithoutTheGunOrJetFlame()
		{
			// Each suit plays clips with its name appended, for example WalkRobot; the Robot suit
			// also hides the gun and flies without jet particles.
			PlayerPrefs.SetString("TrajeDot", "Robot");
			Nivel();
			Host.Step();
			Assert.Equal("IdleRobot", Anim.CurrentClip.name);
			Empezar();
			Assert.Equal("WalkRobot", Anim.CurrentClip.name);
			Assert.False(ArmaDot.renderer.enabled);
			Toque(100, TouchPhase.Began);
			Toque(100, TouchPhase.Stationary, 10);
			Assert.Equal("FlyRobot", Anim.CurrentClip.name);
			Assert.False(Jet.GetComponent<ParticleSystem>().isPlaying);
			Toque(100, TouchPhase.Ended);
			Assert.Equal("FallRobot", Anim.CurrentClip.name);

			PlayerPrefs.SetString("TrajeDot", "Mosca");
			// This manager is made after TrajeDot changes, so its clips follow the new suit;
			// walking on sand uses the same walk clip.
			var mosca = Obj("Mosca", null, typeof(tk2dSpriteAnimator), typeof(AnimationManager)).GetComponent<AnimationManager>();
			mosca.Caminar(); Assert.Equal("WalkMosca", mosca.animDot.CurrentClip.name);
			mosca.Volar(); Assert.Equal("FlyMosca", mosca.animDot.CurrentClip.name);
			mosca.CaminarArena(); Assert.Equal("WalkMosca", mosca.animDot.CurrentClip.name);
		}

		[Fact]
		public void JetpackThrustIsCappedKeepsAFifthOnReleaseAndStopsAtCeilingAndJumpZones()
		{
			PlayerPrefs.SetString("TrajeDot", "Normal");
			Nivel();
			Empezar();
			Toque(100, TouchPhase.Began);
			// 90 frames of thrust stop near 30, and releasing the touch keeps about a fifth of it,
			// roughly 6.
			Toque(100, TouchPhase.Stationary, 90);
			Assert.InRange(Control.VelocidadSalto, 30f, 30.7f);
			Host.TriggerExit(Sensor, Suelo);
			Toque(100, TouchPhase.Ended);
			Assert.InRange(Control.VelocidadSalto, 6f, 6.2f);
			Host.Run(1f);
			Assert.True(Control.MoverDireccion.y < 0);
			// A new press starts the thrust again from 1.
			Toque(100, TouchPhase.Began);
			Assert.Equal(1f, Control.VelocidadSalto);
			Toque(100, TouchPhase.Stationary, 10);
			Assert.True(Control.MoverDireccion.y > 1f);
			// An object tagged Suelo entering the ceiling sensor zeroes the vertical motion; a
			// jump zone that the hero enters zeroes the thrust.
			Host.TriggerEnter(Techo, Obj("Techo", "Suelo", typeof(BoxCollider)));
			Assert.Equal(0f, Control.MoverDireccion.y);
			Host.TriggerEnter(Add<CambiarVelocidadSalto>("ZonaSalto").gameObject, Dot);
			Assert.Equal(0f, Control.VelocidadSalto);
			// Pressing on the right half is no jetpack.
			Control.VelocidadSalto = 5f;
			Toque(1000, TouchPhase.Began);
			Toque(1000, TouchPhase.Stationary, 5);
			Assert.Equal(5f, Control.VelocidadSalto);
		}

		[Fact]
		public void CameraSlidesLeftAfterCambiarIzquierdaAndShipFollowerCopiesPosition()
		{
			Nivel(() => Add<SeguirNave>("Nave").Dot = Dot.transform);
			Empezar();
			// After CambiarIzquierda and 3 s the camera sits 30 units behind the hero at y = 2,
			// instead of 22 units ahead.
			Camara.GetComponent<ScrollAutomaticoNuevo>().CambiarIzquierda();
			Host.Run(3f);
			Assert.Equal(Pos(Dot).x - 30f, Pos(Camara).x, 3);
			Assert.Equal(2f, Pos(Camara).y);
			// The follower copies the whole position, z included, within one step.
			Dot.transform.position = new Vector3(5, 6, 7);
			Host.Step();
			Assert.Equal(Pos(Dot), Pos(GameObject.Find("Nave")));
		}
	}
}
