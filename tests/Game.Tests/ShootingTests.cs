/*
 * Covers the hero's shooting in DotScene's level. Taps on the right half fire pooled bullets, and
 * the ammo bar drains and then locks the gun for a while. Equipped or picked-up weapons switch the
 * gun sprite and GUI, and BreedPool reuses instances across spawns and level loads. Tests call
 * Nivel to build, Empezar to start play and Toque or Disparar to touch, then read shared fields
 * such as Barra, Disparo, Armas and Guis.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class ShootingTests : DotScene
	{
		static List<GameObject> Balas(string prefab)
		{
			// Lists only bullets the scene search still finds. Returned bullets drop out of it
			// even though, as the pooling test shows, the same objects still exist inactive.
			return Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Select(t => t.gameObject).Where(g => g.name == prefab + "(Clone)").ToList();
		}
		/// <summary>
		/// A tap at x 1000, on the right half, held in the Began phase for the given frames.
		/// </summary>
		static void Disparar(int frames = 1) { Toque(1000, TouchPhase.Began, frames); }

		[Fact]
		public void RightHalfTapFiresPooledBulletsFromEachBoughtMuzzleAndEmptiesTheAmmoBar()
		{
			PlayerPrefs.SetString("TrajeDot", "Normal");
			PlayerPrefs.SetString("ShopWeapon", "none");
			PlayerPrefs.SetInt("ShopBullet", 2);
			Nivel();
			Host.Step();
			Assert.Empty(Balas("BalaPistolaDot"));
			// A tap before Empezar fires nothing.
			Disparar();
			Assert.Empty(Balas("BalaPistolaDot"));
			Empezar();
			Disparar();
			List<GameObject> balas = Balas("BalaPistolaDot");
			// Two bought bullets give three muzzles, at y -1, 0 and 1. Each bullet flies at 70,
			// the complement sprite shows and the bought count is used up.
			Assert.Equal(new[] { -1f, 0f, 1f }, balas.Select(b => Pos(b).y).OrderBy(y => y));
			Assert.All(balas, b => Assert.Equal(70f, b.rigidbody.velocity.x));
			Assert.True(Compl.renderer.enabled);
			Assert.Equal(0, PlayerPrefs.GetInt("ShopBullet"));
			// Each shot takes 0.045 off a full bar.
			Assert.Equal(1f - 0.045f, Barra.value, 4);
			Host.Run(0.7f);
			// Within 0.7 seconds every bullet has gone back to the pool.
			Assert.Empty(Balas("BalaPistolaDot"));

			// Keeps tapping until the bar reads 0, capped at 30 taps.
			for (int i = 0; i < 30 && Barra.value > 0; i++) { Disparar(); Host.Step(3); }
			Assert.Equal(0f, Barra.value);
			Host.Step();
			// An empty bar locks the gun and shows "Empty". Taps fire nothing until, 1.5 seconds
			// later, the lock lifts, "Empty" hides and the bar has refilled past 0.2.
			Assert.True(Disparo.Bloqueo);
			var vacio = GameObject.Find("Empty");
			Assert.True(vacio.renderer.enabled);
			Host.Run(0.7f);
			Disparar();
			Assert.Empty(Balas("BalaPistolaDot"));
			Host.Run(1.5f);
			Assert.False(Disparo.Bloqueo);
			Assert.False(vacio.renderer.enabled);
			Assert.True(Barra.value > 0.2f);
		}

		[Fact]
		public void FiredBulletsGoBackToTheirPoolAndAreSpawnedAgainNotCreatedAnew()
		{
			PlayerPrefs.SetInt("ShopBullet", 1);
			Nivel();
			Empezar();
			Disparar();
			List<GameObject> primeras = Balas("BalaPistolaDot");
			// One bought bullet gives two shots per tap.
			Assert.Equal(2, primeras.Count);
			Host.Run(0.7f);
			Assert.All(primeras, b => { Assert.True(b != null); Assert.False(b.activeSelf); });
			Disparar();
			// The second tap returns exactly the same instances, compared by instance ID, so the
			// pool reused them instead of creating new ones.
			Assert.Equal(primeras.OrderBy(b => b.GetInstanceID()), Balas("BalaPistolaDot").OrderBy(b => b.GetInstanceID()));
			// Touching the floor or leaving view also deactivates a bullet rather than destroying
			// it.
			Host.TriggerEnter(primeras[0], Suelo);
			Assert.False(primeras[0].activeSelf);
			Host.Visible(primeras[1], false);
			Assert.False(primeras[1].activeSelf);
		}

		[Fact]
		public void PoolDropsDestroyedInstancesAndSurvivesLevelLoads()
		{
			BreedPool pool = Breed.Instance().Create("Viejas", Host.Prefab("Vieja"));
			// Two are preloaded. The second spawned copy is then destroyed outside the pool.
			pool.Preload(2);
			GameObject a = pool.Spawn(Vector3.zero, Quaternion.identity), c = pool.Spawn(Vector3.zero, Quaternion.identity);
			Object.DestroyImmediate(c);
			pool.UnspawnAll();
			Assert.False(a.activeSelf);
			// After UnspawnAll the pool hands back the surviving copy and makes a new active one
			// rather than returning the destroyed one.
			GameObject d = pool.Spawn(Vector3.zero, Quaternion.identity), e = pool.Spawn(Vector3.zero, Quaternion.identity);
			Assert.Same(a, d);
			Assert.True(e != null && e != c && e.activeSelf);

			// Bullets of the hero's pools survive a level load; the triple shot is destroyed on contact.
			Nivel();
			// One frame lets the level set up the hero's bullet pools before "BalasDot" is
			// fetched.
			Host.Step();
			BreedPool balas = Breed.Instance().Get("BalasDot");
			GameObject bala = balas.Spawn(Vector3.zero, Quaternion.identity);
			// The spawned bullet survives the load, and after being unspawned the pool hands back
			// that same object.
			Application.LoadLevel("Nivel2");
			Host.Step();
			Assert.True(bala != null);
			balas.Unspawn(bala);
			Assert.Same(bala, balas.Spawn(Vector3.zero, Quaternion.identity));
			// A triple-shot copy touching a bullet is destroyed within a step.
			GameObject triple = (GameObject)Object.Instantiate(Armas[1]);
			Host.TriggerEnter(triple, bala);
			Host.Step();
			Assert.True(triple == null);
		}

		[Fact]
		public void EquippedMachineGunFiresWhileHeldAndFallsBackToTheBaseGunWhenAmmoRunsOut()
		{
			PlayerPrefs.SetString("ShopWeapon", "Machine");
			Nivel();
			Empezar();
			// The machine gun is weapon 2, shown with Guis[2] and sprite id 12.
			Assert.Equal(2, Disparo.NumeroDeArma);
			Assert.Same(Guis[2], GuiArma.sprite);
			Assert.Equal(12, ArmaDot.GetComponent<tk2dSprite>().spriteId);
			// A single tap is not enough; holding for 30 frames fires machine-gun bullets and no
			// base bullets.
			Disparar();
			Assert.Empty(Balas("BalaMetralleta"));
			Toque(1000, TouchPhase.Stationary, 30);
			Assert.NotEmpty(Balas("BalaMetralleta"));
			Assert.Empty(Balas("BalaPistolaDot"));
			// An idle second leaves the bar unchanged.
			float barra = Barra.value;
			Host.Run(1f);
			Assert.Equal(barra, Barra.value);
			// Holding for 200 frames runs the ammo out. The gun falls back to weapon 0 with its
			// GUI, the stored weapon becomes "none" and the bar refills to 1.
			Toque(1000, TouchPhase.Moved, 200);
			Assert.Equal(0, Disparo.NumeroDeArma);
			Assert.Same(Guis[0], GuiArma.sprite);
			Assert.Equal("none", PlayerPrefs.GetString("ShopWeapon"));
			Assert.Equal(1f, Barra.value);
			Host.Run(1f);
			Disparar();
			// After a pause the base gun fires one bullet per tap.
			Assert.Single(Balas("BalaPistolaDot"));
		}

		[Fact]
		public void PickUpsChangeTheWeaponWithItsIntroAndAddMuzzlesAndAmmo()
		{
			PlayerPrefs.SetString("TrajeDot", "Normal");
			GameObject pildora = null, pildora2 = null, intro = null, compl = null, municion = null;
			Nivel(() =>
			{
				intro = Obj("IntroArma", null, typeof(Image), typeof(ActivarIntroArma));
				intro.GetComponent<ActivarIntroArma>().PosicionFinal = Add<Transform>("PosicionFinal");
				intro.GetComponent<ActivarIntroArma>().BotonPausa = GameObject.Find("Pause").GetComponent<Image>();
				intro.SetActive(false);
				pildora = Obj("Pildora", null, typeof(BoxCollider), typeof(ActivarArmaIphone));
				pildora.GetComponent<ActivarArmaIphone>().ScriptArmaCamara = intro.GetComponent<ActivarIntroArma>();
				pildora2 = Obj("Pildora2", null, typeof(BoxCollider), typeof(ActivarArmaIphone));
				pildora2.GetComponent<ActivarArmaIphone>().ScriptArmaCamara = intro.GetComponent<ActivarIntroArma>();
				Add<PoolStardust>("PoolMuerteStardust").Explosion = Host.Prefab("ExplosionStardust");
				compl = Obj("Complemento", null, typeof(BoxCollider), typeof(AddCompl));
				municion = Obj("Municion", null, typeof(BoxCollider), typeof(Municion));
				municion.GetComponent<Municion>().Arma = Armas[2];
				municion.GetComponent<Municion>().GuiMunicion = Add<GUIText>("GuiMunicion");
			});
			Empezar();
			// The complement is destroyed on contact and turns on the second muzzle only, so a tap
			// fires two bullets.
			Host.TriggerEnter(compl, Dot);
			Host.Step();
			Assert.True(compl == null && Disparo.ArmaCompl2 && !Disparo.ArmaCompl3);
			Assert.True(Compl.renderer.enabled);
			Disparar();
			Assert.Equal(2, Balas("BalaPistolaDot").Count);

			// With 95 rounds, the ammo pickup makes the label read "100".
			Armas[2].GetComponent<ArmasEstado>().MunicionActual = 95;
			Host.TriggerEnter(municion, Dot);
			Assert.Equal("100", GameObject.Find("GuiMunicion").GetComponent<GUIText>().text);

			// The pill destroys itself and picks a weapon from 1 to 5 with its matching GUI. It
			// shows the intro, freezes time and disables touch until, 1.5 seconds later, all three
			// are restored.
			Host.TriggerEnter(pildora, Dot);
			Host.Step();
			Assert.True(pildora == null);
			Assert.InRange(Disparo.NumeroDeArma, 1, 5);
			Assert.Same(Guis[Disparo.NumeroDeArma], GuiArma.sprite);
			Assert.True(intro.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.False(Control.ActivarTactil);
			Host.Run(1.5f);
			Assert.False(intro.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Control.ActivarTactil);

			// A second pick-up plays the intro again.
			Host.TriggerEnter(pildora2, Dot);
			// The intro shows again and time freezes within two steps.
			Host.Step(2);
			Assert.True(intro.activeSelf);
			Assert.Equal(0f, Time.timeScale);
		}

		[Fact]
		public void AnAmmoBarThatStaysEmptyLocksAndSoundsOnlyOnce()
		{
			Nivel();
			Empezar();
			SliderAmmo slider = Barra.GetComponent<SliderAmmo>();
			slider.ClipAmmoFinal = new AudioClip();
			// Special-weapon bar emptied by hand: it locks at once, plays the final-ammo clip
			// exactly once over 3.2 seconds and then unlocks.
			slider.ArmaEspecial = true;
			Barra.value = 0;
			Host.Step();
			Assert.True(Disparo.Bloqueo);
			Host.Run(3.2f);
			Assert.Single(AudioSource.PlayedAtPoint, slider.ClipAmmoFinal);
			Assert.False(Disparo.Bloqueo);
		}
	}
}
