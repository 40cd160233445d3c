/*
 * Checks enemy behaviour at the edges of being seen. Enemies that leave the screen are destroyed
 * and stop firing or bursting. Hits landed before an enemy is first seen still kill and flash
 * without throwing, while flame waits for sight. Flame costs health once per flash and the pulse
 * scale comes back to one. Movers enabled from the start run while unseen. Stardust launcher and
 * target kills add to the running total shown in the HUD. Each test builds the shared level
 * through Scene with its own lambda, then drives time with Host.Run or Host.Step and collisions
 * with Host.TriggerEnter or TriggerStay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class EnemySlipTests : EnemyScene
	{
		[Fact]
		public void BibopOffScreenGoesAwayAndStopsFiring()
		{
			// Assigned inside the Scene lambda, so it is declared outside it and starts null.
			GameObject bibop = null;
			// A clip of its own lets the last assertion count only this enemy's shot sounds among
			// every clip played at a point.
			var disparo = new AudioClip();
			Scene(() =>
			{
				bibop = Enemy("Bibop", typeof(Bibop));
				var b = bibop.GetComponent<Bibop>();
				// Two waypoints give the mover a path: P0 stays at the origin and P1 is moved to x
				// = -10.
				b.Waypoints = new[] { Obj("P0", null).transform, Obj("P1", null).transform };
				b.Waypoints[1].position = new Vector3(-10, 0, 0);
				b.Proyectile = Bala;
				b.Dot = Dot.transform;
				b.AudioDisparo = disparo;
			});
			// Seen for 1.1 seconds, the enemy is expected to have fired exactly one Bala clone.
			Host.Visible(bibop, true);
			Host.Run(1.1f);
			Assert.Single(Clones("Bala"));
			// Once unseen, one Step is enough for the enemy to be gone; Unity's overloaded ==
			// makes a destroyed object compare equal to null.
			Host.Visible(bibop, false);
			Host.Step();
			Assert.True(bibop == null);
			// Three more seconds pass and the clip still counts once, so nothing fired after
			// destruction.
			Host.Run(3f);
			Assert.Equal(1, AudioSource.PlayedAtPoint.Count(c => c == disparo));
		}

		[Fact]
		public void BerpTweenOffScreenGoesAwayBeforeItsBurst()
		{
			GameObject berp = null;
			Scene(() =>
			{
				berp = Enemy("Berp", typeof(BerpTween));
				var b = berp.GetComponent<BerpTween>();
				// With Altura 3 and 0.2 s seen, y must rise above zero, which shows the tween had
				// started.
				b.Altura = 3;
				b.Proyectile = Bala;
				b.Dot = Dot.transform;
			});
			Host.Visible(berp, true);
			Host.Run(0.2f);
			Assert.True(berp.transform.position.y > 0f);
			Host.Visible(berp, false);
			Host.Step();
			Assert.True(berp == null);
			Host.Run(1f);
			// Destroyed before its burst, so no Bala clone ever appears.
			Assert.Empty(Clones("Bala"));
		}

		[Fact]
		public void HitsBeforeFirstSeenKillAndFlashWithoutThrowingAndFlameWaitsToBeSeen()
		{
			GameObject[] muertos = null, llama = null;
			Scene(() =>
			{
				// Four health handlers with no mover; only the first two take an ArmaDot hit
				// before they are ever seen.
				muertos = new[] { typeof(ManejadorSaludJellyBit), typeof(ManejadorSaludMrCrooper), typeof(ManejadorSaludFloaBit), typeof(ManejadorSaludGigabit) }.Select(t => Enemy(t.Name, null, t)).ToArray();
				llama = new[] { Enemy("Berp", null, typeof(ManejadorSaludBerp)), Enemy("Bibop", null, typeof(ManejadorSaludBibop)) };
			});
			foreach (GameObject e in muertos.Take(2)) Host.TriggerEnter(e, Shot("ArmaDot"));
			GameObject flame = Shot("Lanzallamas");
			// Flame touches Berp and Bibop while they are still unseen; the scale and Salud checks
			// below expect this to do nothing.
			foreach (GameObject e in llama) Host.TriggerStay(e, flame);
			Host.Run(0.2f);
			// 0.2 s later the flash from the early hits has faded back to white.
			Assert.All(muertos.Take(2), e => Assert.Equal(Color.white, e.GetComponent<tk2dSprite>().color));
			// BalaPelota kills all four at once, and the running total is expected at 1000.
			foreach (GameObject e in muertos) Host.TriggerEnter(e, Shot("BalaPelota"));
			Assert.Equal(1000, Score.ScoreAcumulado);
			Host.Step();
			// One Step later each dead enemy has lost its collider.
			Assert.All(muertos, e => Assert.Null(e.collider));
			foreach (GameObject e in llama)
			{
				// Scale is still one, so the unseen flame contact made no pulse.
				Assert.Equal(Vector3.one, e.transform.localScale);
				Host.Visible(e, true);
				Host.TriggerStay(e, flame);
			}
			// A single seen flame contact leaves both handlers at Salud 10.
			Assert.Equal(10, llama[0].GetComponent<ManejadorSaludBerp>().Salud);
			Assert.Equal(10, llama[1].GetComponent<ManejadorSaludBibop>().Salud);
		}

		[Fact]
		public void StandingInTheFlameHurtsOncePerFlashAndTheSizeComesBack()
		{
			// Bonker and Jelly pulse by adding scale; a tail segment only flashes.
			dynamic[] salud = null;
			Scene(() =>
			{
				Add<PoolDiamantes>("PoolDiamantes").Explosion = Host.Prefab("Diamante");
				// dynamic lets one loop set and read Salud across three unrelated handler types.
				salud = new[] { typeof(ManejadorSaludBonkerFly), typeof(ManejadorSaludJellyBit), typeof(ManejadorSaludColaGusano) }.Select(t => (dynamic)Enemy(t.Name, null, t).GetComponent(t)).ToArray();
				// Salud 1000 keeps all three alive through 30 frames of flame.
				foreach (dynamic s in salud) s.Salud = 1000;
			});
			GameObject flame = Shot("Lanzallamas");
			GameObject[] e = salud.Select(s => (GameObject)s.gameObject).ToArray();
			foreach (GameObject g in e) Host.Visible(g, true);
			// Flame on every frame for 30 frames; damage only lands once per flash, so the loss
			// checked below stays between 40 and 100.
			for (int i = 0; i < 30; i++)
			{
				foreach (GameObject g in e) Host.TriggerStay(g, flame);
				Host.Step();
			}
			Host.Run(0.2f);
			// After another 0.2 s the pulse has ended and x scale is back to 1 within three
			// decimals.
			Assert.All(e, g => Assert.Equal(1f, g.transform.localScale.x, 3));
			foreach (dynamic s in salud) Assert.InRange((int)s.Salud, 900, 960);
		}

		[Fact]
		public void MoversEnabledFromTheStartRunBeforeFirstSeen()
		{
			GameObject mosca = null, centro = null, sleeper = null;
			Scene(() =>
			{
				centro = Obj("Bonker", null);
				// The mover argument is null, so RotateAround and Sleeper come in through more and
				// stay enabled instead of being disabled until seen.
				mosca = Enemy("Mosca", null, typeof(RotateAround));
				mosca.GetComponent<RotateAround>().ObjectAround = centro;
				mosca.transform.position = new Vector3(2, 0, 0);
				sleeper = Enemy("Sleeper", null, typeof(Sleeper));
				sleeper.GetComponent<Sleeper>().IsMeteoro = true;
			});
			// With Dot at x = -8 and the meteor marked destroyed, the unseen sleeper is expected
			// past x = -1 after 0.5 s.
			Dot.transform.position = new Vector3(-8, 0, 0);
			sleeper.GetComponent<Sleeper>().MeteoritoDestruido = true;
			Host.Run(0.5f);
			Assert.NotEqual(0f, mosca.transform.position.y);
			// Mosca keeps 2 units from centro while it circles.
			Assert.Equal(2f, Vector3.Distance(mosca.transform.position, centro.transform.position), 2);
			Assert.True(sleeper.transform.position.x < -1f);
		}

		Text Hud;
		/// <summary>
		/// Adds the level manager and the HUD texts, and seeds the running total at 1000 so a kill
		/// shows as an addition.
		/// </summary>
		ManejadorNiveles Niveles()
		{
			// Kept so tests can read the score text the HUD shows.
			Hud = Add<Text>("GuiScore");
			Add<Text>("GuiStardust");
			var n = Add<ManejadorNiveles>("ManejadorNiveles", "Niveles");
			n.Arma = Obj("Arma", null, typeof(ArmasEstado));
			Score.ScoreAcumulado = 1000;
			return n;
		}

		[Fact]
		public void LanzadorStardustKillAddsToTheRunningTotal()
		{
			GameObject lanzador = null;
			Scene(() =>
			{
				lanzador = Enemy("Lanzador", typeof(ManejadorLanzadorStardust), typeof(tk2dAnimatedSprite));
				var s = lanzador.GetComponent<ManejadorLanzadorStardust>();
				s.Niveles = Niveles();
				s.ScriptCorazones = Corazones;
				s.Explosion = Host.Prefab("Explosion", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				s.TextoScore = Host.Prefab("Label", typeof(MeshRenderer), typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
				s.StardustLanzar = Host.Prefab("Bola", typeof(BerpTween));
			});
			Host.Visible(lanzador, true);
			Host.Step();
			// Two ArmaDot hits after one seen frame; the total goes from 1000 to 1250, so this
			// kill adds 250.
			Host.TriggerEnter(lanzador, Shot("ArmaDot"));
			Host.TriggerEnter(lanzador, Shot("ArmaDot"));
			Assert.Equal(1250, Score.ScoreAcumulado);
			Assert.Equal("Score \n1250", Hud.text);
		}

		[Fact]
		public void BlancoKillAddsToTheRunningTotal()
		{
			GameObject blanco = null;
			Scene(() =>
			{
				// Built with Obj rather than Enemy: only a collider and its handler, with no
				// renderer, sprite or tag.
				blanco = Obj("Blanco", null, typeof(BoxCollider), typeof(ManejadorBlancos));
				var s = blanco.GetComponent<ManejadorBlancos>();
				s.ManejadorNivelesArmas = Niveles().gameObject;
				s.Arma = Host.Prefab("BalaDot", typeof(ArmasEstado));
				s.Explosion = Host.Prefab("Explosion");
				s.Score = 300;
			});
			// The first hit leaves the HUD at 1000; the second kills it and adds Score 300, giving
			// 1300.
			Host.TriggerEnter(blanco, Shot("Armas"));
			Assert.Equal("Score \n1000", Hud.text);
			Host.TriggerEnter(blanco, Shot("Armas"));
			Assert.Equal(1300, Score.ScoreAcumulado);
			Assert.Equal("Score \n1300", Hud.text);
		}
	}
}
