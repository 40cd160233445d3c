/*
 * Defines EnemyScene, the shared level every enemy test builds on, and EnemyTests, which checks
 * the usual enemy life cycle. Scene saves the immune flag and creates the Bala, Explosion and
 * Label prefabs. Inside one Host.Build it then creates the camera, hero, hearts, enemy explosion
 * pool and score keeper, adds the caller's objects last, and ends with a single Step. Enemy builds
 * an enemy whose mover is disabled, Shot builds a tagged collider to hit it with, Clones finds
 * spawned copies by name, and HeartsLost counts full hearts switched off. The tests cover moving
 * and firing once seen, damage per weapon, hit pulse and tint, kill scoring and drops, and contact
 * damage.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>A level's shared objects as its scene holds them: camera, hero, hearts, explosion pool, running score.</summary>
	public abstract class EnemyScene : GameTest
	{
		/// <summary>
		/// One pair per heart: index 0 is the full image Lleno and index 1 the empty image Vacio.
		/// HeartsLost reads index 0.
		/// </summary>
		protected Image[][] Hearts;
		protected ScoreAcumuladoScript Score;
		protected DibujadorCorazones Corazones;
		/// <summary>
		/// Set during Scene so test lambdas can wire them into their enemies.
		/// </summary>
		protected GameObject Bala, Dot;

		protected void Scene(Action more)
		{
			// Saved before the scene is built, so anything reading DotInmune during setup already
			// sees 1.
			PlayerPrefs.SetInt("DotInmune", 1);
			// Prefabs are created outside Build; tests later find their instances by name +
			// "(Clone)".
			Bala = Host.Prefab("Bala", typeof(Rigidbody), typeof(BoxCollider));
			GameObject explosion = Host.Prefab("Explosion", typeof(PoolMuerteEnemigo));
			GameObject label = Host.Prefab("Label", typeof(MeshRenderer), typeof(tk2dTextMesh));
			Host.Build(() =>
			{
				Obj("Main Camera", "MainCamera", typeof(Camera));
				Dot = Obj("Dot", "Player", typeof(Animation), typeof(BoxCollider));
				foreach (string n in new[] { "ArmaDotMano", "JetPack" }) Obj(n, null, typeof(Animation));
				Obj("CamaraDot", null, typeof(AudioHighPassFilter));
				Obj("SpriteComplArma", null, typeof(MeshRenderer));
				Obj("JetPackAnim", null, typeof(ParticleSystem));
				Corazones = Add<DibujadorCorazones>("DibujadorCorazones");
				Corazones.CamaraEstadisticas = Obj("CamaraEstadisticas", null);
				// Hearts[i] holds Lleno i and Vacio i, for i from 0 to 2.
				Hearts = Enumerable.Range(0, 3).Select(i => new[] { Add<Image>("Lleno" + i), Add<Image>("Vacio" + i) }).ToArray();
				Corazones.Corazon1 = Hearts[0]; Corazones.Corazon2 = Hearts[1]; Corazones.Corazon3 = Hearts[2];
				Corazones.CorazonShield = new Image[0];
				Add<PoolEnemigos>("PoolMuerteEnemigo").Explosion = explosion;
				Score = Add<ScoreAcumuladoScript>("AcumulacionScore");
				Score.TextoScore = label.GetComponent<tk2dTextMesh>();
				// The caller's objects come last, inside the same Build, once every shared object
				// exists.
				more();
			});
			Host.Step();
		}

		/// <summary>An enemy as its prefab holds it: renderer, trigger collider, sprite, its mover disabled until seen.</summary>
		protected static GameObject Enemy(string name, Type mover, params Type[] more)
		{
			// Every enemy gets the Enemigo tag, a renderer, a trigger collider, an animator and
			// ExplosionRevivir.
			GameObject go = Obj(name, "Enemigo", typeof(MeshRenderer), typeof(BoxCollider), typeof(tk2dSpriteAnimator), typeof(ExplosionRevivir));
			// A tk2dSprite is added only when no type in more is, or derives from, tk2dSprite, so
			// the object never ends up with two sprites.
			if (!more.Any(t => typeof(tk2dSprite).IsAssignableFrom(t))) go.AddComponent<tk2dSprite>();
			foreach (Type t in more) go.AddComponent(t);
			// The mover starts disabled. A null mover adds nothing, which lets a test pass an
			// always-enabled mover through more.
			if (mover != null) ((Behaviour)go.AddComponent(mover)).enabled = false;
			return go;
		}

		/// <summary>
		/// Name and tag are both the given tag, and the tag is what decides which weapon hit the
		/// enemy.
		/// </summary>
		protected static GameObject Shot(string tag) { return Obj(tag, tag, typeof(BoxCollider)); }
		protected static GameObject[] Clones(string name)
		{
			// Matches only the exact name + "(Clone)".
			return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Select(t => t.gameObject).Where(g => g.name == name + "(Clone)").ToArray();
		}
		/// <summary>
		/// A heart counts as lost when its full image is disabled, giving a value from 0 to 3.
		/// </summary>
		protected int HeartsLost { get { return Hearts.Count(h => !h[0].enabled); } }
	}

	public class EnemyTests : EnemyScene
	{
		[Fact]
		public void EnemyMovesAndFiresOnceSeenThenShotFlashesExplodesScoresAndHurtsOnContact()
		{
			GameObject bibit = null;
			Scene(() =>
			{
				bibit = Enemy("Bibit", typeof(Bibit), typeof(ManejadorSaludBibit));
				// Placed at x = 10; for 2 s while unseen it must neither move nor fire.
				bibit.transform.position = new Vector3(10, 0, 0);
				bibit.GetComponent<Bibit>().proyectile = Bala;
				bibit.GetComponent<ManejadorSaludBibit>().Score = 250;
			});
			Host.Run(2f);
			Assert.Equal(10f, bibit.transform.position.x);
			Assert.Empty(Clones("Bala"));

			// Seen for 1.8 s, x drops into 4..5, which is roughly 3 units per second to the left,
			// and exactly one Bala flies at x velocity -20.
			Host.Visible(bibit, true);
			Host.Run(1.8f);
			Assert.InRange(bibit.transform.position.x, 4f, 5f);
			Assert.Equal(-20f, Assert.Single(Clones("Bala")).rigidbody.velocity.x);

			// Touching the hero costs one heart.
			Host.TriggerEnter(bibit, Dot);
			Assert.Equal(1, HeartsLost);

			tk2dSprite sprite = bibit.GetComponent<tk2dSprite>();
			// The first ArmaDot hit flashes red with green at 0, and 0.1 s later the sprite is
			// back to white.
			Host.TriggerEnter(bibit, Shot("ArmaDot"));
			Assert.Equal(0f, sprite.color.g);
			Host.Run(0.1f);
			Assert.Equal(Color.white, sprite.color);

			// The second hit kills. It adds Score 250, spawns one Label reading "250" and spawns
			// one Explosion at the enemy's position.
			Host.TriggerEnter(bibit, Shot("ArmaDot"));
			Vector3 where = bibit.transform.position;
			Assert.Equal(250, Score.ScoreAcumulado);
			Assert.Equal("250", Assert.Single(Clones("Label")).GetComponent<tk2dTextMesh>().text);
			Assert.Equal(where, Assert.Single(Clones("Explosion")).transform.position);
			// The renderer is hidden at once; the collider is gone after one Step.
			Assert.False(bibit.renderer.enabled);
			Host.Step();
			Assert.Null(bibit.collider);
			// After 1.3 s both the enemy and its explosion clone are gone.
			Host.Run(1.3f);
			Assert.True(bibit == null);
			Assert.Empty(Clones("Explosion"));
		}

		[Fact]
		public void EachShotTypeCostsItsDamageOnceSeenAndFlameOncePerFlash()
		{
			GameObject grousho = null;
			Scene(() =>
			{
				grousho = Enemy("Grousho", typeof(Grousho), typeof(tk2dAnimatedSprite), typeof(ManejadorSaludGrousho));
				grousho.GetComponent<ManejadorSaludGrousho>().Salud = 100;
				grousho.GetComponent<Grousho>().proyectile = Bala;
			});
			var salud = grousho.GetComponent<ManejadorSaludGrousho>();
			// Before Grousho is seen, a hit costs nothing.
			Host.TriggerEnter(grousho, Shot("ArmaDot"));
			Assert.Equal(100, salud.Salud);

			Host.Visible(grousho, true);
			// Once seen, ArmaDot costs 10.
			Host.TriggerEnter(grousho, Shot("ArmaDot"));
			Assert.Equal(90, salud.Salud);
			GameObject flame = Shot("Lanzallamas");
			// Flame enter plus two stays in the same frame cost 10 only once, taking Salud from 90
			// to 80.
			Host.TriggerEnter(grousho, flame);
			Host.TriggerStay(grousho, flame);
			Host.TriggerStay(grousho, flame);
			Assert.Equal(80, salud.Salud);
			// After 0.1 s the next stay costs another 10.
			Host.Run(0.1f);
			Host.TriggerStay(grousho, flame);
			Assert.Equal(70, salud.Salud);
			// BalaPelota costs 100, which takes Salud below zero to -30.
			Host.TriggerEnter(grousho, Shot("BalaPelota"));
			Assert.Equal(-30, salud.Salud);
			// A Step after death, the mover component and the collider are both removed.
			Host.Step();
			Assert.Null(grousho.GetComponent<Grousho>());
			Assert.Null(grousho.collider);
		}

		[Fact]
		public void HitPulsesAndTintsThenReturnsToItsOwnColourAndSize()
		{
			GameObject bibop = null;
			Color blue = new Color(0, 0, 1, 1);
			Scene(() =>
			{
				bibop = Enemy("Bibop", typeof(Bibop), typeof(ManejadorSaludBibop));
				bibop.GetComponent<tk2dSprite>().color = blue;
				bibop.GetComponent<ManejadorSaludBibop>().Salud = 100;
			});
			Host.Visible(bibop, true);
			Host.TriggerEnter(bibop, Shot("ArmaDot"));
			// Two Steps after the hit, x scale is above 1.1 and the tint is 222/255 red.
			Host.Step(2);
			Assert.True(bibop.transform.localScale.x > 1.1f);
			Assert.Equal(new Color(222f / 255f, 0, 0, 1), bibop.GetComponent<tk2dSprite>().color);
			// After 0.2 s the scale is back to 1 and the colour returns to the sprite's own blue,
			// not white. The one ArmaDot hit cost 10.
			Host.Run(0.2f);
			Assert.Equal(1f, bibop.transform.localScale.x, 3);
			Assert.Equal(blue, bibop.GetComponent<tk2dSprite>().color);
			Assert.Equal(90, bibop.GetComponent<ManejadorSaludBibop>().Salud);
		}

		[Fact]
		public void KillScoresOncePerFrameDropsCrownItemAndSendsItsFliesToAttack()
		{
			GameObject bonker = null, mosca = null, corona = null;
			GameObject item = Host.Prefab("Item");
			Scene(() =>
			{
				// Mosca's mover stays disabled; only its Attack flag is checked.
				mosca = Enemy("Mosca", typeof(RotateAround));
				corona = Obj("Corona", null, typeof(tk2dSprite));
				bonker = Enemy("BonkerFly", typeof(BonkerFly), typeof(ManejadorSaludBonkerFly));
				var s = bonker.GetComponent<ManejadorSaludBonkerFly>();
				s.MosquisBonker = new[] { mosca };
				s.IsCorona = true;
				s.SpriteCorona = corona.GetComponent<tk2dSprite>();
				s.PrefabItem = item;
			});
			Host.Visible(bonker, true);
			// Two BalaPelota hits in the same frame score 250 only once.
			Host.TriggerEnter(bonker, Shot("BalaPelota"));
			Host.TriggerEnter(bonker, Shot("BalaPelota"));
			Assert.Equal(250, Score.ScoreAcumulado);
			// The kill sets the fly's Attack flag and drops at least one Item clone.
			Assert.True(mosca.GetComponent<RotateAround>().Attack);
			Assert.NotEmpty(Clones("Item"));
			// After a Step, both the bonker and its crown are destroyed.
			Host.Step();
			Assert.True(bonker == null && corona == null);
		}

		[Fact]
		public void MeteorKillIsCountedDropsStardustAndWakesItsSleeper()
		{
			GameObject meteoro = null, sleeper = null;
			GameObject stardust = Host.Prefab("Stardust");
			Scene(() =>
			{
				Add<PoolMeteorito>("PoolMuerteMeteorito").Explosion = Host.Prefab("ExplosionMeteorito", typeof(PoolMuerteEnemigo));
				sleeper = Enemy("Sleeper", typeof(Sleeper));
				sleeper.GetComponent<Sleeper>().IsMeteoro = true;
				// ZzZz is made a child of the sleeper.
				Obj("ZzZz", null, typeof(tk2dSpriteAnimator)).transform.parent = sleeper.transform;
				meteoro = Enemy("Meteorito", null, typeof(ManejadorSaludMeteorito));
				var s = meteoro.GetComponent<ManejadorSaludMeteorito>();
				s.Regalo = ManejadorSaludMeteorito.InstanciarRegalo.Stardust;
				s.Stardust = stardust;
				s.IsSleeper = true;
				s.ScriptSleeper = sleeper.GetComponent<Sleeper>();
			});
			// The counter is seeded at 7 so the check can see the kill raise it to 8.
			PlayerPrefs.SetInt("TotalMeteoritos", 7);
			Host.Visible(meteoro, true);
			Host.Visible(sleeper, true);
			Dot.transform.position = new Vector3(-8, 0, 0);
			// Three ArmaDot hits in a row; the total is expected at 350, with one Stardust and one
			// meteor explosion spawned.
			for (int i = 0; i < 3; i++) Host.TriggerEnter(meteoro, Shot("ArmaDot"));
			Assert.Equal(350, Score.ScoreAcumulado);
			Assert.Equal(8, PlayerPrefs.GetInt("TotalMeteoritos"));
			Assert.Single(Clones("Stardust"));
			Assert.Single(Clones("ExplosionMeteorito"));
			// 0.5 s later the woken sleeper has moved left past x = -1, and within 2 more seconds
			// it is destroyed.
			Host.Run(0.5f);
			Assert.True(sleeper.transform.position.x < -1f);
			Host.Run(2f);
			Assert.True(sleeper == null);
		}

		[Fact]
		public void FiringStartsOnlyOnceSeenAndStopsOffScreen()
		{
			GameObject grousho = null, artefacto = null, floatbit = null, bonker = null;
			Scene(() =>
			{
				bonker = Enemy("BonkerFly", typeof(BonkerFly));
				bonker.GetComponent<BonkerFly>().proyectile = Host.Prefab("BalaBonker", typeof(Rigidbody), typeof(BoxCollider));
				grousho = Enemy("Grousho", typeof(Grousho));
				grousho.GetComponent<Grousho>().proyectile = Bala;
				artefacto = Enemy("Artefacto", typeof(Artefacto));
				var a = artefacto.GetComponent<Artefacto>();
				a.proyectile = Host.Prefab("BalaArtefacto", typeof(Rigidbody), typeof(BoxCollider));
				a.DotTransform = Dot.transform;
				artefacto.transform.position = new Vector3(0, -3, 0);
				floatbit = Enemy("FloatBit", typeof(FloatBit));
				floatbit.GetComponent<FloatBit>().proyectile = Host.Prefab("BalaFloat", typeof(Rigidbody));
			});
			// During 3 s unseen, none of them fires.
			Host.Run(3f);
			Assert.Empty(Clones("Bala").Concat(Clones("BalaArtefacto")).Concat(Clones("BalaFloat")));

			foreach (GameObject e in new[] { grousho, artefacto, floatbit, bonker }) Host.Visible(e, true);
			Host.Run(1.7f);
			// After 1.7 s seen, Grousho's Bala clones have y velocities exactly 20, 15, 10, 5 and
			// 0 when sorted high to low.
			Assert.Equal(new float[] { 20, 15, 10, 5, 0 }, Clones("Bala").Select(b => b.rigidbody.velocity.y).OrderByDescending(y => y));
			// Grousho itself has moved past x = -30.
			Assert.True(grousho.transform.position.x < -30f);
			// Artefacto, FloatBit and BonkerFly have each fired exactly once.
			Assert.Equal(3f, Assert.Single(Clones("BalaArtefacto")).rigidbody.velocity.y);
			Assert.Equal(10f, Assert.Single(Clones("BalaFloat")).rigidbody.velocity.y);
			Assert.Single(Clones("BalaBonker"));

			// Seen again, Artefacto and BonkerFly start one more schedule after cancelling the first: no double fire.
			Host.Visible(artefacto, false);
			// FloatBit stays unseen; Artefacto and BonkerFly are hidden and shown again within the
			// same frame.
			Host.Visible(floatbit, false);
			Host.Visible(bonker, false);
			Host.Visible(artefacto, true);
			Host.Visible(bonker, true);
			// 2 s later each still has its single earlier shot, and FloatBit has none left.
			Host.Run(2f);
			Assert.Single(Clones("BalaArtefacto"));
			Assert.Single(Clones("BalaBonker"));
			Assert.Empty(Clones("BalaFloat"));
		}

		[Fact]
		public void MoversDriftCircleAndChaseOnlyWhileSeen()
		{
			GameObject bit = null, mosca = null, centro = null;
			Scene(() =>
			{
				bit = Enemy("Bit", typeof(Bit));
				centro = Obj("Bonker", null);
				mosca = Enemy("Mosca", typeof(RotateAround));
				mosca.GetComponent<RotateAround>().ObjectAround = centro;
				mosca.transform.position = new Vector3(2, 0, 0);
			});
			// Dot is placed far off at (-20, 6).
			Dot.transform.position = new Vector3(-20, 6, 0);
			// After 1 s unseen, Bit is still at the origin.
			Host.Run(1f);
			Assert.Equal(Vector3.zero, bit.transform.position);
			Host.Visible(bit, true);
			Host.Visible(mosca, true);
			// After 1 s seen, Bit has drifted to about x = -5, around 5 units per second.
			Host.Run(1f);
			float x = bit.transform.position.x;
			Assert.InRange(x, -5.1f, -4.9f);
			// Mosca circles at radius 2 around centro.
			Assert.Equal(2f, Vector3.Distance(mosca.transform.position, centro.transform.position), 2);
			Assert.NotEqual(0f, mosca.transform.position.y);

			// Unseen again, Bit keeps exactly the x it had.
			Host.Visible(bit, false);
			// ActivarAtaque takes the fly off its circle; after 1 s it is past 4 in both x and y.
			mosca.GetComponent<RotateAround>().ActivarAtaque();
			Host.Run(1f);
			Assert.Equal(x, bit.transform.position.x);
			Assert.True(mosca.transform.position.x > 4f && mosca.transform.position.y > 4f);
		}

		[Fact]
		public void EnemyShotAndImmuneEnemyCostTheHeroAHeart()
		{
			GameObject bala = null, escudo = null;
			Scene(() =>
			{
				// An enemy bullet tagged ArmaEnemigo.
				bala = Obj("BalaEnemigo", "ArmaEnemigo", typeof(BoxCollider), typeof(ArmasEstadoEnemigo));
				// Already in the scene; the shield's returned shot is found as its clone.
				Obj("BalaDevuelta", null, typeof(Rigidbody), typeof(BoxCollider));
				escudo = Enemy("Escudo", typeof(DevolverDisparo));
			});
			// Two hits from the same bullet in the same frame cost one heart, and the bullet is
			// gone after a Step.
			Host.TriggerEnter(bala, Dot);
			Host.TriggerEnter(bala, Dot);
			Assert.Equal(1, HeartsLost);
			Host.Step();
			Assert.True(bala == null);

			Host.Visible(escudo, true);
			// Shooting the shield sends back one BalaDevuelta clone with x velocity -35.
			Host.TriggerEnter(escudo, Shot("ArmaDot"));
			Assert.Equal(-35f, Assert.Single(Clones("BalaDevuelta")).rigidbody.velocity.x);
			// After 1.5 s, touching the shield costs a second heart.
			Host.Run(1.5f);
			Host.TriggerEnter(escudo, Dot);
			Assert.Equal(2, HeartsLost);
			// Once unseen, the shield is destroyed after a Step.
			Host.Visible(escudo, false);
			Host.Step();
			Assert.True(escudo == null);
		}
	}
}
