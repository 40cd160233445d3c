using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>A level's hero, heart counter, score keeper and pools, as the level scenes hold them.</summary>
	public abstract class HeroLevel : GameTest
	{
		protected GameObject dot, cam, arma;
		protected ControlDotIphone hero;
		protected DibujadorCorazones hearts;

		protected static Image[] Imgs(int n) { return Enumerable.Range(0, n).Select(i => Add<Image>("I")).ToArray(); }
		protected static GameObject Prefab(string name) { return Host.Prefab(name); }

		protected void Score()
		{
			Add<ScoreAcumuladoScript>("AcumulacionScore").TextoScore = Host.Prefab("Texto", typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
		}

		protected void Hero()
		{
			PlayerPrefs.SetInt("DotInmune", 1);
			PlayerPrefs.SetString("TrajeDot", "Normal");
			cam = Obj("CamaraDot", "MainCamera", typeof(Camera), typeof(AudioHighPassFilter), typeof(AudioSource));
			foreach (string n in new[] { "Pause", "FundidoNegro", "CountDownText", "GuiArma" }) Add<Image>(n);
			Obj("SpriteComplArma", null, typeof(tk2dSprite));
			arma = Obj("ArmaDotMano", null, typeof(tk2dSprite), typeof(Animation));
			var slider = Obj("SliderAmmo", null, typeof(Slider), typeof(SliderAmmo), typeof(RandomizeColorSlider));
			slider.GetComponent<Slider>().value = 1;
			slider.GetComponent<RandomizeColorSlider>().me = Add<Image>("Relleno");
			slider.GetComponent<SliderAmmo>().SpriteEmpty = Add<tk2dSprite>("Empty");
			dot = Obj("Dot", "Player", typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(Animation), typeof(AudioSource), typeof(AnimationManager), typeof(DisparoSelectivoIphone), typeof(ControlDotIphone));
			var gun = dot.GetComponent<DisparoSelectivoIphone>();
			gun.Armas = Enumerable.Range(0, 6).Select(i => Host.Prefab("Bala", typeof(ArmasEstado))).ToArray();
			gun.DestelloDisparo = Add<ParticleSystem>("Destello");
			gun.ArmaDot = arma;
			gun.ClipDisparo = new AudioClip[1];
			gun.armaDotSprite = new Sprite[6];
			gun.GUITexturasArmas = new[] { Add<tk2dSprite>("G") };
			hero = dot.GetComponent<ControlDotIphone>();
			hero.ArmaDot = arma;
			hero.AnimArma = arma.animation;
			hero.AnimJetPack1 = Add<ParticleSystem>("JetPackAnim");
			hero.ParticulaSuelo = Add<ParticleSystem>("PolvoSuelo");
			hero.TriggerSuelo = new GameObject("TriggerSuelo");
			hero.SonidoCuentaAtras = new AudioClip[2];
			hearts = Add<DibujadorCorazones>("DibujadorCorazones");
			hearts.Corazon1 = Imgs(2);
			hearts.Corazon2 = Imgs(2);
			hearts.Corazon3 = Imgs(2);
			hearts.CorazonShield = Imgs(3);
			hearts.CamaraEstadisticas = new GameObject("CamaraEstadisticas");
			hearts.PrefabMorir = Prefab("Morir");
		}

		/// <summary>Hearts shown lost: full hearts switched off.</summary>
		protected int Lost { get { return new[] { hearts.Corazon1, hearts.Corazon2, hearts.Corazon3 }.Count(c => !c[0].enabled); } }
		protected bool Dead { get { return !hero.enabled && !dot.renderer.enabled && Time.timeScale == .5f; } }

		protected void Level(Action scene)
		{
			Host.Build(() => { Hero(); Score(); scene(); });
			Host.Step();
		}
	}

	public class HazardTests : HeroLevel
	{
		[Fact]
		public void SpikeCostsAHeartAndDoorKills()
		{
			GameObject spike = null, door = null;
			Level(() =>
			{
				var p = Add<ControlarPincho>("Pincho");
				p.Dott = dot; p.Cam1 = cam; p.Corazones = hearts.gameObject; p.Pistola = arma.GetComponent<tk2dSprite>();
				spike = p.gameObject;
				door = Add<ManejadorPuerta>("Puerta").gameObject;
				door.GetComponent<ManejadorPuerta>().ScriptCorazones = hearts;
			});
			Host.TriggerEnter(spike, dot);
			Host.Run(0.6f);
			Assert.Equal(1, Lost);
			Assert.InRange(dot.transform.position.x, -10.5f, -9f);
			Assert.False(Dead);
			Host.TriggerEnter(door, dot);
			Assert.True(Dead);
		}
		[Fact]
		public void LaserAndDiamondCostAHeartKillZonesKill()
		{
			ManejadorLaser laser = null; MeteoritoDiamante diamond = null; CuboFinalBoss cube = null; TechoFaseFinal roof = null, floor = null;
			Level(() =>
			{
				laser = Add<ManejadorLaser>("Laser"); laser.ScriptCorazones = hearts;
				diamond = Add<MeteoritoDiamante>("Diamante");
				diamond.SonidoDiamante = new AudioClip();
				cube = Add<CuboFinalBoss>("Cubo"); cube.ScriptDibujador = hearts;
				roof = Add<TechoFaseFinal>("Techo"); roof.ScriptCorazones = hearts; roof.Arriba = true;
				floor = Add<TechoFaseFinal>("Suelo"); floor.ScriptCorazones = hearts;
			});
			Host.TriggerEnter(laser.gameObject, dot);
			Assert.Equal(1, Lost);
			Assert.False(Dead);
			Host.Run(1.4f);
			Host.Step();
			Assert.Equal(0f, diamond.transform.position.x);
			Host.Visible(diamond.gameObject, true);
			Host.Run(1f);
			Assert.InRange(diamond.transform.position.x, -1.05f, -0.95f);
			Host.TriggerEnter(diamond.gameObject, Obj("Bala", "ArmaDot"));
			Assert.Contains(diamond.SonidoDiamante, AudioSource.PlayedAtPoint);
			Assert.Equal(1, Lost);
			Host.TriggerEnter(diamond.gameObject, dot);
			Assert.Equal(2, Lost);
			Assert.False(Dead);
			Host.TriggerEnter(cube.gameObject, dot);
			Assert.True(Dead);
			Time.timeScale = 1;
			Host.TriggerEnter(roof.gameObject, dot);
			Assert.True(Dead);
			Assert.Equal(2, hearts.SueloMundo4);
			Host.TriggerEnter(floor.gameObject, dot);
			Assert.Equal(1, hearts.SueloMundo4);
		}

		[Fact]
		public void RayHurtsUntilBothItsDevicesAreShot()
		{
			GameObject ray = null; ArtilugioRayo[] devices = null; tk2dSpriteAnimator beam = null;
			Level(() =>
			{
				var group = new GameObject("Rayos");
				ray = Obj("ObjetoRayo", null, typeof(ManejadorRayo), typeof(AudioSource), typeof(ActivarSonidoVisible));
				ray.transform.parent = group.transform;
				ray.audio.clip = new AudioClip();
				ray.GetComponent<ManejadorRayo>().ClipArmaRayo = new AudioClip();
				beam = Add<tk2dSpriteAnimator>("Segmento");
				beam.transform.parent = ray.transform;
				devices = new[] { 1, 2 }.Select(i => Obj("Artilugio", null, typeof(BoxCollider), typeof(ArtilugioRayo)).GetComponent<ArtilugioRayo>()).ToArray();
				foreach (var d in devices) { d.transform.parent = group.transform; d.ScriptRayo = ray.GetComponent<ManejadorRayo>(); }
				Add<PoolEnemigos>("PoolMuerteEnemigo").Explosion = Prefab("Explosion");
			});
			var score = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
			Host.Visible(ray, true);
			Assert.Equal("Rayo", ray.tag);
			Assert.True(ray.audio.isPlaying);
			foreach (var d in devices) Host.Visible(d.gameObject, true);
			Host.TriggerEnter(ray, dot);
			Assert.Equal(1, Lost);
			Host.TriggerEnter(ray, Obj("Bala", "ArmaDot"));
			Assert.Contains(ray.GetComponent<ManejadorRayo>().ClipArmaRayo, AudioSource.PlayedAtPoint);
			// One device shot by two bullets in a frame: scored once, beam thinned, the ray still burns.
			Host.TriggerEnter(devices[0].gameObject, Obj("Bala", "ArmaDot"));
			Host.TriggerEnter(devices[0].gameObject, Obj("Bala", "Lanzallamas"));
			Host.Run(1.4f);
			Assert.Equal(300, score.ScoreAcumulado);
			Assert.Equal("RayoDelgado", beam.CurrentClip.name);
			Assert.True(devices[0] == null);
			Host.TriggerEnter(ray, dot);
			Assert.Equal(2, Lost);
			Host.Run(1.4f);
			Host.TriggerEnter(devices[1].gameObject, Obj("Bala", "BalaPelota"));
			Host.Step();
			Assert.Equal(600, score.ScoreAcumulado);
			Assert.True(ray == null);
			Host.TriggerEnter(ray, dot);
			Assert.Equal(2, Lost);
		}

		[Fact]
		public void FloorSwitchOpensItsDoorOnlyForTheHero()
		{
			GameObject door = null, button = null;
			Level(() =>
			{
				door = Obj("Puerta", null, typeof(ManejadorPuerta), typeof(DesactivarPuerta));
				door.GetComponent<ManejadorPuerta>().ScriptCorazones = hearts;
				door.GetComponent<ManejadorPuerta>().ClipArmaRayo = new AudioClip();
				door.GetComponent<DesactivarPuerta>().ValueY = 8;
				button = Add<BotonPuerta>("Boton").gameObject;
				button.GetComponent<BotonPuerta>().ScriptPuerta = door.GetComponent<DesactivarPuerta>();
			});
			Host.TriggerEnter(door, Obj("Bala", "ArmaDot"));
			Assert.Contains(door.GetComponent<ManejadorPuerta>().ClipArmaRayo, AudioSource.PlayedAtPoint);
			Host.TriggerEnter(button, Obj("Bala", "ArmaDot"));
			Host.Run(2);
			Assert.True(door != null);
			Assert.Equal(0f, door.transform.position.y);
			Host.TriggerEnter(button, dot);
			Host.Run(0.75f);
			Assert.InRange(door.transform.position.y, 1f, 7f);
			Host.Run(1f);
			Assert.Equal(8f, door.transform.position.y, 3);
			Assert.False(Dead);
		}

		[Fact]
		public void StormSlowsTheHeroAndBringsItsMeteorsForTwelveSeconds()
		{
			Tormenta storm = null; MoveMeteoritoTormenta meteor = null;
			Level(() =>
			{
				storm = Obj("Tormenta", null, typeof(AudioSource), typeof(Tormenta)).GetComponent<Tormenta>();
				storm.audio.clip = new AudioClip();
				storm.LuzAmarilla = Add<Image>("LuzAmarilla");
				storm.ArenaArriba = Add<ParticleSystem>("Arena");
				storm.AnimacionDot = dot.GetComponent<AnimationManager>();
				meteor = Obj("Meteorito", null, typeof(tk2dSprite), typeof(ExplosionRevivir), typeof(ManejadorSaludMeteorito), typeof(MoveMeteoritoTormenta)).GetComponent<MoveMeteoritoTormenta>();
				meteor.SpeedInicial = meteor.SpeedFinal = -10;
				storm.Meteoritos = new[] { meteor };
				storm.IsMeteorito = true;
				Add<PoolMeteorito>("PoolMuerteMeteorito").Explosion = Prefab("Explosion");
			});
			Host.Run(5);
			Assert.Equal(15f, hero.Velocidad);
			Assert.Equal(0f, meteor.transform.position.x);
			Host.TriggerEnter(storm.gameObject, dot);
			Host.Run(4);
			Assert.Equal(6f, hero.Velocidad, 1);
			Assert.True(hero.IsTormenta);
			Assert.True(storm.audio.isPlaying);
			Assert.True(storm.LuzAmarilla.gameObject.activeSelf);
			Assert.InRange(meteor.transform.position.x, -41f, -39f);
			float x = dot.transform.position.x;
			Host.Run(7.5f);
			Assert.InRange(dot.transform.position.x - x, 44f, 46f);
			Host.Run(2.6f);
			Assert.Equal(15f, hero.Velocidad);
			Assert.False(hero.IsTormenta);
			Assert.False(storm.audio.isPlaying);
			Assert.False(storm.LuzAmarilla.gameObject.activeSelf);
			Host.Visible(meteor.gameObject, true);
			Host.TriggerEnter(meteor.gameObject, dot);
			Assert.Equal(1, Lost);
		}
		[Fact]
		public void LavaHeadFadesInOnceSeenThenItsRocksShowAndSpikesSwing()
		{
			LavaMundo5 lava = null; tk2dAnimatedSprite rock = null; AnimarPincho spike = null;
			Host.Build(() =>
			{
				lava = Obj("Lava", null, typeof(tk2dSpriteSync), typeof(LavaMundo5)).GetComponent<LavaMundo5>();
				rock = Add<tk2dAnimatedSprite>("Roca");
				rock.renderer.enabled = false;
				lava.CuerpoLava = new[] { rock };
				lava.AudioCabeza = new AudioClip(); lava.AudioCuerpo = new AudioClip();
				spike = Add<AnimarPincho>("Pincho");
				spike.ValorX = 4; spike.TiempoAnimacion = 1;
			});
			var head = lava.GetComponent<tk2dSpriteSync>();
			Host.Run(1);
			Assert.Equal(0f, head.color.a);
			Assert.Equal(4f, spike.transform.position.x, 1);
			Host.Run(1);
			Assert.Equal(0f, spike.transform.position.x, 1);
			Host.Visible(lava.gameObject, true);
			Assert.Same(lava.AudioCabeza, lava.audio.clip);
			Host.Run(0.5f);
			Assert.InRange(head.color.a, 0.4f, 0.6f);
			Assert.False(rock.renderer.enabled);
			Host.Run(0.55f);
			Assert.Equal(1f, head.color.a);
			Assert.True(rock.renderer.enabled && rock.Playing);
			Assert.Same(lava.AudioCuerpo, lava.audio.clip);
		}
	}
}
