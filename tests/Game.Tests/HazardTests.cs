/*
 * Defines HeroLevel, which builds the hero's level from DotScene with a score keeper, and
 * HazardTests, which checks level hazards against the hero. The hazards are spikes, doors, lasers,
 * diamonds, kill zones, a ray with its devices, a floor switch, a storm, and lava with swinging
 * spikes. Hero saves the immune flag and the Normal suit before Nivel builds the scene. Level adds
 * the score keeper ahead of the caller's objects and steps once. Lost counts full hearts switched
 * off; Dead needs three things at once: control disabled, hero hidden and time scale at 0.5.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>The hero's level (DotScene) with the score keeper, as the level scenes hold them, after the first level's save data.</summary>
	public abstract class HeroLevel : DotScene
	{
		/// <summary>Hearts shown lost: full hearts switched off.</summary>
		protected int Lost { get { return new[] { Corazones.Corazon1, Corazones.Corazon2, Corazones.Corazon3 }.Count(c => !c[0].enabled); } }
		/// <summary>
		/// The time scale is compared exactly against .5.
		/// </summary>
		protected bool Dead { get { return !Control.enabled && !Dot.renderer.enabled && Time.timeScale == .5f; } }

		protected void Score()
		{
			// The score keeper writes its text to a tk2dTextMesh taken from a Texto prefab.
			Add<ScoreAcumuladoScript>("AcumulacionScore").TextoScore = Host.Prefab("Texto", typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
		}

		protected void Hero(Action scene)
		{
			// Both prefs are saved before Nivel builds the scene.
			PlayerPrefs.SetInt("DotInmune", 1);
			PlayerPrefs.SetString("TrajeDot", "Normal");
			Nivel(scene);
		}

		protected void Level(Action scene)
		{
			// Score is added before the caller's objects, inside Hero's scene lambda.
			Hero(() => { Score(); scene(); });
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
				p.Dott = Dot; p.Cam1 = Camara; p.Corazones = Corazones.gameObject; p.Pistola = ArmaDot.GetComponent<tk2dSprite>();
				spike = p.gameObject;
				door = Add<ManejadorPuerta>("Puerta").gameObject;
				door.GetComponent<ManejadorPuerta>().ScriptCorazones = Corazones;
			});
			// After touching the spike and 0.6 s, one heart is lost and the hero stands between x
			// = -10.5 and -9, still alive.
			Host.TriggerEnter(spike, Dot);
			Host.Run(0.6f);
			Assert.Equal(1, Lost);
			Assert.InRange(Dot.transform.position.x, -10.5f, -9f);
			Assert.False(Dead);
			// The door kills outright.
			Host.TriggerEnter(door, Dot);
			Assert.True(Dead);
		}
		[Fact]
		public void LaserAndDiamondCostAHeartKillZonesKill()
		{
			ManejadorLaser laser = null; MeteoritoDiamante diamond = null; CuboFinalBoss cube = null; TechoFaseFinal roof = null, floor = null;
			Level(() =>
			{
				laser = Add<ManejadorLaser>("Laser"); laser.ScriptCorazones = Corazones;
				diamond = Add<MeteoritoDiamante>("Diamante");
				diamond.SonidoDiamante = new AudioClip();
				cube = Add<CuboFinalBoss>("Cubo"); cube.ScriptDibujador = Corazones;
				roof = Add<TechoFaseFinal>("Techo"); roof.ScriptCorazones = Corazones; roof.Arriba = true;
				floor = Add<TechoFaseFinal>("Suelo"); floor.ScriptCorazones = Corazones;
			});
			// The laser costs one heart but does not kill.
			Host.TriggerEnter(laser.gameObject, Dot);
			Assert.Equal(1, Lost);
			Assert.False(Dead);
			// After 1.4 s and a Step, the unseen diamond is still at x = 0.
			Host.Run(1.4f);
			Host.Step();
			Assert.Equal(0f, diamond.transform.position.x);
			// Seen for 1 s, it moves about one unit left.
			Host.Visible(diamond.gameObject, true);
			Host.Run(1f);
			Assert.InRange(diamond.transform.position.x, -1.05f, -0.95f);
			// Shot by ArmaDot, it plays its sound and costs no heart.
			Host.TriggerEnter(diamond.gameObject, Obj("Bala", "ArmaDot"));
			Assert.Contains(diamond.SonidoDiamante, AudioSource.PlayedAtPoint);
			Assert.Equal(1, Lost);
			// Touching it costs a second heart; the cube then kills.
			Host.TriggerEnter(diamond.gameObject, Dot);
			Assert.Equal(2, Lost);
			Assert.False(Dead);
			Host.TriggerEnter(cube.gameObject, Dot);
			Assert.True(Dead);
			// With the time scale set back to 1, Dead can only read true again if touching the
			// roof sets it back to .5.
			Time.timeScale = 1;
			Host.TriggerEnter(roof.gameObject, Dot);
			Assert.True(Dead);
			// SueloMundo4 is 2 after the roof and drops to 1 after the floor.
			Assert.Equal(2, Corazones.SueloMundo4);
			Host.TriggerEnter(floor.gameObject, Dot);
			Assert.Equal(1, Corazones.SueloMundo4);
		}

		[Fact]
		public void RayHurtsUntilBothItsDevicesAreShot()
		{
			GameObject ray = null; ArtilugioRayo[] devices = null; tk2dSpriteAnimator beam = null;
			Level(() =>
			{
				// The ray and both devices share the Rayos parent.
				var group = new GameObject("Rayos");
				ray = Obj("ObjetoRayo", null, typeof(ManejadorRayo), typeof(AudioSource), typeof(ActivarSonidoVisible));
				ray.transform.parent = group.transform;
				ray.audio.clip = new AudioClip();
				ray.GetComponent<ManejadorRayo>().ClipArmaRayo = new AudioClip();
				beam = Add<tk2dSpriteAnimator>("Segmento");
				beam.transform.parent = ray.transform;
				devices = new[] { 1, 2 }.Select(i => Obj("Artilugio", null, typeof(BoxCollider), typeof(ArtilugioRayo)).GetComponent<ArtilugioRayo>()).ToArray();
				foreach (var d in devices) { d.transform.parent = group.transform; d.ScriptRayo = ray.GetComponent<ManejadorRayo>(); }
				Add<PoolEnemigos>("PoolMuerteEnemigo").Explosion = Host.Prefab("Explosion");
			});
			var score = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
			// Once seen, the ray is tagged Rayo and its audio plays.
			Host.Visible(ray, true);
			Assert.Equal("Rayo", ray.tag);
			Assert.True(ray.audio.isPlaying);
			foreach (var d in devices) Host.Visible(d.gameObject, true);
			// Touching the ray costs a heart; shooting it plays ClipArmaRayo.
			Host.TriggerEnter(ray, Dot);
			Assert.Equal(1, Lost);
			Host.TriggerEnter(ray, Obj("Bala", "ArmaDot"));
			Assert.Contains(ray.GetComponent<ManejadorRayo>().ClipArmaRayo, AudioSource.PlayedAtPoint);
			// One device shot by two bullets in a frame: scored once, beam thinned, the ray still burns.
			Host.TriggerEnter(devices[0].gameObject, Obj("Bala", "ArmaDot"));
			Host.TriggerEnter(devices[0].gameObject, Obj("Bala", "Lanzallamas"));
			// After 1.4 s: 300 scored, the beam clip is RayoDelgado and the first device is
			// destroyed.
			Host.Run(1.4f);
			Assert.Equal(300, score.ScoreAcumulado);
			Assert.Equal("RayoDelgado", beam.CurrentClip.name);
			Assert.True(devices[0] == null);
			// The thinned ray still costs a heart.
			Host.TriggerEnter(ray, Dot);
			Assert.Equal(2, Lost);
			Host.Run(1.4f);
			// Shooting the second device raises the total to 600, and after a Step the ray is
			// destroyed.
			Host.TriggerEnter(devices[1].gameObject, Obj("Bala", "BalaPelota"));
			Host.Step();
			Assert.Equal(600, score.ScoreAcumulado);
			Assert.True(ray == null);
			// Touching the destroyed ray costs nothing more.
			Host.TriggerEnter(ray, Dot);
			Assert.Equal(2, Lost);
		}

		[Fact]
		public void FloorSwitchOpensItsDoorOnlyForTheHero()
		{
			GameObject door = null, button = null;
			Level(() =>
			{
				door = Obj("Puerta", null, typeof(ManejadorPuerta), typeof(DesactivarPuerta));
				door.GetComponent<ManejadorPuerta>().ScriptCorazones = Corazones;
				door.GetComponent<ManejadorPuerta>().ClipArmaRayo = new AudioClip();
				door.GetComponent<DesactivarPuerta>().ValueY = 8;
				button = Add<BotonPuerta>("Boton").gameObject;
				button.GetComponent<BotonPuerta>().ScriptPuerta = door.GetComponent<DesactivarPuerta>();
			});
			// Shooting the door plays ClipArmaRayo.
			Host.TriggerEnter(door, Obj("Bala", "ArmaDot"));
			Assert.Contains(door.GetComponent<ManejadorPuerta>().ClipArmaRayo, AudioSource.PlayedAtPoint);
			// A shot on the button does nothing: after 2 s the door still exists at y = 0.
			Host.TriggerEnter(button, Obj("Bala", "ArmaDot"));
			Host.Run(2);
			Assert.True(door != null);
			Assert.Equal(0f, door.transform.position.y);
			// When the hero steps on it, the door is between y = 1 and 7 after 0.75 s and reaches
			// ValueY 8 after 1.75 s, without killing the hero.
			Host.TriggerEnter(button, Dot);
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
				storm.AnimacionDot = Dot.GetComponent<AnimationManager>();
				meteor = Obj("Meteorito", null, typeof(tk2dSprite), typeof(ExplosionRevivir), typeof(ManejadorSaludMeteorito), typeof(MoveMeteoritoTormenta)).GetComponent<MoveMeteoritoTormenta>();
				// A constant speed of -10 from start to end.
				meteor.SpeedInicial = meteor.SpeedFinal = -10;
				storm.Meteoritos = new[] { meteor };
				storm.IsMeteorito = true;
				Add<PoolMeteorito>("PoolMuerteMeteorito").Explosion = Host.Prefab("Explosion");
			});
			// For 5 s before the storm, hero speed stays 15 and the meteor stays at x = 0.
			Host.Run(5);
			Assert.Equal(15f, Control.Velocidad);
			Assert.Equal(0f, meteor.transform.position.x);
			// 4 s into the storm: speed is about 6, the storm flag, audio and yellow light are on,
			// and the meteor is near x = -40, which is 4 s at -10.
			Host.TriggerEnter(storm.gameObject, Dot);
			Host.Run(4);
			Assert.Equal(6f, Control.Velocidad, 1);
			Assert.True(Control.IsTormenta);
			Assert.True(storm.audio.isPlaying);
			Assert.True(storm.LuzAmarilla.gameObject.activeSelf);
			Assert.InRange(meteor.transform.position.x, -41f, -39f);
			// Over the next 7.5 s the hero covers 44 to 46 units, about 6 per second.
			float x = Dot.transform.position.x;
			Host.Run(7.5f);
			Assert.InRange(Dot.transform.position.x - x, 44f, 46f);
			// 14.1 s after entering, speed is back to 15 and the flag, audio and light are all
			// off.
			Host.Run(2.6f);
			Assert.Equal(15f, Control.Velocidad);
			Assert.False(Control.IsTormenta);
			Assert.False(storm.audio.isPlaying);
			Assert.False(storm.LuzAmarilla.gameObject.activeSelf);
			// Once seen, the meteor costs a heart on contact.
			Host.Visible(meteor.gameObject, true);
			Host.TriggerEnter(meteor.gameObject, Dot);
			Assert.Equal(1, Lost);

			// Entering again while a storm runs starts its twelve seconds anew.
			Host.TriggerEnter(storm.gameObject, Dot);
			// Entered at 0 and again at 8; at 13 s, only 5 s after the second entry, the storm
			// still runs at about speed 6.
			Host.Run(8);
			Host.TriggerEnter(storm.gameObject, Dot);
			Host.Run(5);
			Assert.True(Control.IsTormenta);
			Assert.Equal(6f, Control.Velocidad, 1);
		}
		[Fact]
		public void LavaHeadFadesInOnceSeenThenItsRocksShowAndSpikesSwing()
		{
			LavaMundo5 lava = null; tk2dAnimatedSprite rock = null; AnimarPincho spike = null;
			// Built with Host.Build directly, without the hero's level.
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
			// After 1 s unseen, the head is still transparent and the spike is at x = 4 (ValorX);
			// after another second it is back at 0.
			Host.Run(1);
			Assert.Equal(0f, head.color.a);
			Assert.Equal(4f, spike.transform.position.x, 1);
			Host.Run(1);
			Assert.Equal(0f, spike.transform.position.x, 1);
			// Being seen switches the clip to AudioCabeza at once.
			Host.Visible(lava.gameObject, true);
			Assert.Same(lava.AudioCabeza, lava.audio.clip);
			// After 0.5 s the alpha is about half and the rocks are still hidden.
			Host.Run(0.5f);
			Assert.InRange(head.color.a, 0.4f, 0.6f);
			Assert.False(rock.renderer.enabled);
			// After 1.05 s the head is opaque, the rocks are shown and playing, and the clip is
			// AudioCuerpo.
			Host.Run(0.55f);
			Assert.Equal(1f, head.color.a);
			Assert.True(rock.renderer.enabled && rock.Playing);
			Assert.Same(lava.AudioCuerpo, lava.audio.clip);
		}
	}
}
