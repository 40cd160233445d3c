/*
 * Tests pickups in a level: stardust, crowns, hearts, rings, coins and stars that follow a path.
 * Cargar builds the boot's score keeper and registers a "Nivel" builder with the HUD, level
 * manager and stardust pool. It then loads that scene so the kept score carries into it. Two tests
 * use HeroLevel's Level instead. Each test fires triggers with Host.TriggerEnter against the hero
 * and checks counters, HUD text, saved preferences and whether objects are destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class PickupTests : HeroLevel
	{
		ManejadorNiveles niveles;
		ScoreAcumuladoScript score;
		static string Shown(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

		/// <summary>Boot keeps the score keeper; then a level with the HUD is loaded.</summary>
		void Cargar(Action scene)
		{
			Host.Scenes.AddRange(new[] { "Inicio", "Menu" });
			Host.Build(Score);
			// Found after the boot build, so it is the keeper that carries into later scenes.
			score = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
			// The builder runs on every load of Nivel, so niveles points to the newest scene's
			// manager.
			Host.SceneBuilders["Nivel"] = () => Hero(() =>
			{
				Add<Text>("GuiScore");
				Add<Text>("GuiStardust");
				niveles = Add<ManejadorNiveles>("Niveles", "Niveles");
				niveles.Arma = Obj("Arma", null, typeof(ArmasEstado));
				Add<PoolStardust>("PoolMuerteStardust").Explosion = Host.Prefab("Explosion");
				scene();
			});
			Application.LoadLevel("Nivel");
			// Two frames let the level come up before the test asserts.
			Host.Step(2);
		}

		GameObject Stardust()
		{
			var s = Obj("Stardust", "Stardust", typeof(tk2dSpriteAnimator), typeof(MeshRenderer), typeof(BoxCollider), typeof(RecogerStardust));
			s.GetComponent<RecogerStardust>().Niveles = niveles;
			return s;
		}

		[Fact]
		public void StardustAndCrownAddToTheLevelAndScore()
		{
			// The crown array starts as true, false, false, false; the crown below saves into
			// index 2.
			PlayerPrefsX.SetBoolArray("DatosCorona", new[] { true, false, false, false });
			GameObject dust = null; Corona crown = null;
			Cargar(() =>
			{
				dust = Stardust();
				crown = Obj("Corona", null, typeof(Rigidbody), typeof(MeshRenderer), typeof(Corona)).GetComponent<Corona>();
				crown.enabled = false;
				crown.NivelGuardarDatos = 2;
				crown.Particulas = Host.Prefab("Brillo", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				crown.ExplosionBurbuja = Host.Prefab("Burbuja");
			});
			// Score starts at 0; two triggers from the same stardust count once: 1 stardust, 1
			// total saved and 50 points, and its renderer is switched off.
			Assert.Equal("Score \n0", Shown("GuiScore"));
			Host.Visible(dust, true);
			Host.TriggerEnter(dust, Dot);
			Host.TriggerEnter(dust, Dot);
			Assert.Equal(1, niveles.Stardust);
			Assert.Equal("1", Shown("GuiStardust"));
			Assert.Equal(1, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("Score \n50", Shown("GuiScore"));
			Assert.False(dust.renderer.enabled);
			// Once visible, after three frames the crown moves at x velocity 10.
			Host.Visible(crown.gameObject, true);
			Host.Step(3);
			Assert.Equal(10f, crown.rigidbody.velocity.x);
			// The crown adds 500 (50 to 550), sets index 2 in the saved array and is destroyed the
			// next frame.
			Host.TriggerEnter(crown.gameObject, Dot);
			Host.Step();
			Assert.Equal("Score \n550", Shown("GuiScore"));
			Assert.Equal(new[] { true, false, true, false }, PlayerPrefsX.GetBoolArray("DatosCorona"));
			Assert.True(crown == null);
		}

		[Fact]
		public void DoubleValueCountsTwiceAndTheScoreRunsIntoTheNextScene()
		{
			// With double value on, each stardust counts 2: two pickups give 4 and raise the saved
			// total from 10 to 14. The score still gains 50 each, for 100.
			PlayerPrefs.SetInt("DobleValor", 1);
			PlayerPrefs.SetInt("TotalStardusts", 10);
			GameObject a = null, b = null;
			Cargar(() => { a = Stardust(); b = Stardust(); });
			// A bullet tagged ArmaDot does not collect stardust.
			Host.TriggerEnter(a, Obj("Bala", "ArmaDot"));
			Assert.Equal(0, niveles.Stardust);
			Host.TriggerEnter(a, Dot);
			Host.TriggerEnter(b, Dot);
			Assert.Equal(4, niveles.Stardust);
			Assert.Equal("4", Shown("GuiStardust"));
			Assert.Equal(14, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("Score \n100", Shown("GuiScore"));
			// A results scene shows the kept 100; reloading the level keeps the score at 100 while
			// the new manager's count starts at 0.
			Host.SceneBuilders["Resultados"] = () => Obj("Label", null, typeof(tk2dTextMesh), typeof(MostrarScoreAcumulado));
			Application.LoadLevel("Resultados");
			Host.Step();
			Assert.Equal("100", GameObject.Find("Label").GetComponent<tk2dTextMesh>().text);
			Application.LoadLevel("Nivel");
			Host.Step();
			Assert.Equal("Score \n100", Shown("GuiScore"));
			Assert.Equal(0, niveles.Stardust);
		}

		[Fact]
		public void HeartRefillsOneAndCannotBankHearts()
		{
			ManejadorLaser laser = null; LlenarCorazon[] refill = null;
			Level(() =>
			{
				laser = Add<ManejadorLaser>("Laser"); laser.ScriptCorazones = Corazones;
				refill = new[] { Add<LlenarCorazon>("Corazon"), Add<LlenarCorazon>("Corazon") };
				foreach (var r in refill) r.ScriptCorazones = Corazones;
				Add<PoolStardust>("PoolMuerteStardust").Explosion = Host.Prefab("Explosion");
			});
			// One laser hit loses a heart; the first refill restores it and is destroyed the next
			// frame.
			Host.TriggerEnter(laser.gameObject, Dot);
			Assert.Equal(1, Lost);
			Host.TriggerEnter(refill[0].gameObject, Dot);
			Host.Step();
			Assert.Equal(0, Lost);
			Assert.True(refill[0] == null);
			// A second refill at full health banks nothing: after 1.4 s the next laser hit leaves
			// exactly one heart lost.
			Host.TriggerEnter(refill[1].gameObject, Dot);
			Host.Run(1.4f);
			Host.TriggerEnter(laser.gameObject, Dot);
			Assert.Equal(1, Lost);
		}
		[Fact]
		public void RingHidesItsStardustCoinGoesAndStarFollowsItsPathOnceNear()
		{
			GameObject group = null, ring = null, coin = null, star = null;
			Level(() =>
			{
				group = new GameObject("GrupoStardust");
				Obj("Stardust", null, typeof(MeshRenderer)).transform.parent = group.transform;
				ring = Add<DesactivarAro>("Aro").gameObject;
				ring.GetComponent<DesactivarAro>().GrupoStardust = group;
				coin = Obj("Moneda", null, typeof(AudioSource), typeof(DestruirMoneda));
				coin.GetComponent<DestruirMoneda>().Sonido = new AudioClip();
				star = Obj("Estrella", null, typeof(iTweenPath), typeof(AnimarStardust));
				star.transform.position = new Vector3(100, 0, 0);
				var path = star.GetComponent<iTweenPath>();
				path.pathName = "Curva";
				path.nodes.AddRange(new[] { new Vector3(100, 0, 0), new Vector3(100, 10, 0), new Vector3(90, 20, 0) });
			});
			// A bullet leaves the ring's stardust group visible; only the hero hides the group and
			// its child.
			Host.TriggerEnter(ring, Obj("Bala", "ArmaDot"));
			Assert.True(group.activeSelf);
			Host.TriggerEnter(ring, Dot);
			Assert.False(group.activeSelf || group.transform.GetChild(0).gameObject.activeSelf);
			// The coin plays its clip at a point and is gone the next frame.
			Host.TriggerEnter(coin, Dot);
			Assert.Contains(coin.GetComponent<DestruirMoneda>().Sonido, AudioSource.PlayedAtPoint);
			Host.Step();
			Assert.True(coin == null);
			// With the hero far away the star keeps its start; once the hero is at x 30 it follows
			// the path upwards, and 3.2 s later it has been destroyed.
			Host.Run(2);
			Assert.Equal(new Vector3(100, 0, 0), star.transform.position);
			Dot.transform.position = new Vector3(30, 0, 0);
			Host.Run(3);
			Assert.True(star.transform.position.y > 1);
			Host.Run(3.2f);
			Assert.True(star == null);
		}
	}
}
