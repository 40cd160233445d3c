/*
 * Checks prototype scripts in a simulated scene. Each test builds objects inside Host.Build, sets
 * Input state (touches, keys, mouse, acceleration), advances frames with Host.Step, and then
 * asserts on transforms, animation names, health and spawned clones. Input set before a step stays
 * in effect until the test changes it, so the order of the Press, Release and SetTouches calls
 * decides what each later block sees. On builds a named object with the component under test, and
 * Count tallies objects by name.
 */
using System.Linq;
using SmoothMoves;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PrototypeTests : GameTest
	{
		/// <summary>
		/// Creates an untagged object with the extra component types and adds T last, so those
		/// siblings already exist when T is added.
		/// </summary>
		static T On<T>(string name, params System.Type[] others) where T : Component
		{
			return Obj(name, null, others).AddComponent<T>();
		}

		static int Count(string name)
		{
			// Matches names exactly, so instantiated copies have to be looked up with their
			// "(Clone)" suffix.
			return Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == name);
		}

		[Fact]
		public void PrototypeControlsFollowTouchKeysMouseAndTilt()
		{
			// Declared outside the build lambda so the assertions below can reach what it creates.
			ShipControlForum nave = null; Botones tilt = null; BoneAnimation boss = null; GameObject arma = null, raton = null;
			Host.Build(() =>
			{
				Obj("Main Camera", "MainCamera", typeof(Camera));
				nave = On<ShipControlForum>("Nave");
				tilt = On<Botones>("Tilt");
				// The BoneAnimation is added before CambiarAnimacionSmooth; the test keeps it to
				// read CurrentAnimation.
				boss = On<CambiarAnimacionSmooth>("Boss", typeof(BoneAnimation)).GetComponent<BoneAnimation>();
				arma = Obj("Pistola", null);
				// The Pistola object is RotarDireccion's rotation target, and its z angle is
				// checked in the second phase.
				On<RotarDireccion>("Dot", typeof(CharacterController), typeof(Rigidbody)).ObjetoRotacion = arma;
				raton = On<ArrastrarObjeto>("Caja", typeof(BoxCollider)).gameObject;
			});
			// First phase: a moved touch on the left side, upward tilt of 0.5 and F held for 30
			// steps should lift the ship above y 4, bank it 15 degrees, put the tilt object at x
			// 1.25 and switch the boss to attack_brain.
			Input.SetTouches(new Touch { position = new Vector2(100f, 360f), phase = TouchPhase.Moved });
			Input.acceleration = new Vector3(0f, 0.5f, 0f);
			Input.Press(KeyCode.F);
			Host.Step(30);
			Assert.True(nave.transform.position.y > 4f);
			Assert.Equal(15f, nave.transform.eulerAngles.z, 1);
			Assert.Equal(1.25f, tilt.transform.position.x, 2);
			Assert.Equal("attack_brain", boss.CurrentAnimation);

			// Second phase: the touch ends, F is released and D is held. The bank returns to 0
			// within 20 steps.
			Input.SetTouches(new Touch { position = new Vector2(100f, 360f), phase = TouchPhase.Ended });
			Input.Release(KeyCode.F);
			Input.Press(KeyCode.D);
			Host.Step(20);
			Assert.Equal(0f, nave.transform.eulerAngles.z, 1);
			float y = nave.transform.position.y, x = nave.transform.position.x;
			// Over the next 30 steps height must not change while x gains exactly 4, so D moves
			// the ship sideways only.
			Host.Step(30);
			Assert.Equal(y, nave.transform.position.y, 3);
			Assert.Equal(x + 4f, nave.transform.position.x, 2);
			Assert.Equal("show", boss.CurrentAnimation);
			Assert.InRange(arma.transform.eulerAngles.z, 7.2f, 7.6f);

			// Without a mouse button, OnMouseOver leaves the box at the origin; once "mouse 0" is
			// down, the same pointer at (1000, 360) puts it at x 5.
			Input.mousePosition = new Vector3(1000f, 360f, 0f);
			Host.Send(raton, "OnMouseOver");
			Assert.Equal(Vector3.zero, raton.transform.position);
			Input.Press("mouse 0");
			Host.Send(raton, "OnMouseOver");
			Assert.Equal(5f, raton.transform.position.x, 3);
		}

		[Fact]
		public void ADraggedObjectKeepsItsDepthBeforeADistantCamera()
		{
			GameObject caja = null;
			Host.Build(() =>
			{
				// The camera sits 10 units back on z. The box must still end at z 0, so the drag
				// keeps the object's own depth rather than the camera's.
				Obj("Main Camera", "MainCamera", typeof(Camera)).transform.position = new Vector3(0f, 0f, -10f);
				caja = On<ArrastrarObjeto>("Caja", typeof(BoxCollider)).gameObject;
			});
			Input.mousePosition = new Vector3(1000f, 360f, 0f);
			Input.Press("mouse 0");
			Host.Send(caja, "OnMouseOver");
			Host.Send(caja, "OnMouseOver");
			Assert.Equal(5f, caja.transform.position.x, 3);
			Assert.Equal(0f, caja.transform.position.z);
		}

		[Fact]
		public void EnemyAttackHurtsPlayerOnlyInFrontWithinReachEveryTwoSeconds()
		{
			PlayerHealth dot = null;
			Host.Build(() =>
			{
				dot = On<PlayerHealth>("Dot");
				dot.SaludActual = 25;
				// The player is at z 2. Enemies at z 0 and 4 are both 2 away, and the one at -3 is
				// 5 away.
				dot.transform.position = new Vector3(0f, 0f, 2f);
				foreach (float z in new[] { 0f, 4f, -3f })
				{
					EnemyAttack e = On<EnemyAttack>("Enemigo");
					e.Target = dot.gameObject;
					e.transform.position = new Vector3(0f, 0f, z);
				}
			});
			Host.Step();
			// A single step drops health from 25 to exactly 15, so only one of the three enemies
			// lands a 10-point hit.
			Assert.Equal(15, dot.SaludActual);
			// The bar is 640 wide scaled by health: 15 gives 640 × 0.15 = 96.
			Assert.Equal(640f * 0.15f, dot.LongitudBarraSalud, 2);
			Assert.False(Screen.showCursor);
			// No second hit in the next 118 steps, but one within 5 more, so the attack interval
			// falls between those frame counts.
			Host.Step(118);
			Assert.Equal(15, dot.SaludActual);
			Host.Step(5);
			Assert.Equal(5, dot.SaludActual);
			// Health stops at 0 rather than going negative, and the bar shrinks to 0 with it.
			Host.Step(125);
			Assert.Equal(0, dot.SaludActual);
			Assert.Equal(0f, dot.LongitudBarraSalud);
		}

		[Fact]
		public void Fire1ShootsBulletsAtNormalSpeedAndSplashesWhereTheRayHits()
		{
			GameObject pared = null, particulas = null, enemigo = null;
			Host.Build(() =>
			{
				Obj("Main Camera", "MainCamera", typeof(Camera));
				// A prefab whose ArmasEstado Aceleracion of 30 should become the shot's x
				// velocity.
				GameObject bala = Host.Prefab("Bala", typeof(Rigidbody), typeof(ArmasEstado));
				bala.GetComponent<ArmasEstado>().Aceleracion = 30f;
				Disparo disparo = On<Disparo>("Dot");
				disparo.Arma = bala;
				disparo.PuntoDisparo = Obj("PosDisparo", null).transform;
				disparo.PuntoDisparo.position = new Vector3(0f, -3f, 1f);
				DisparoPistola pistola = On<DisparoPistola>("Pistola");
				pistola.SplashObject = Host.Prefab("Splash");
				pistola.UseRotation = true;
				// A unit BoxCollider centred at z 10 has its near face at z 9.5, which is where
				// the splash is expected, facing back along -z.
				pared = Obj("Pared", null, typeof(BoxCollider));
				pared.transform.position = new Vector3(0f, 0f, 10f);
				particulas = On<ColisionParticulas>("Particulas").gameObject;
				enemigo = Obj("Bit", "Enemigo");
			});
			Host.Step();
			Input.Press("Fire1");
			Host.Step();
			GameObject shot = GameObject.Find("Bala(Clone)");
			Assert.Equal(new Vector3(0f, -3f, 1f), shot.transform.position);
			Assert.Equal(new Vector3(30f, 0f, 0f), shot.rigidbody.velocity);
			Transform splash = GameObject.Find("Splash(Clone)").transform;
			Assert.True(splash.position == new Vector3(0f, 0f, 9.5f));
			Assert.True(splash.up == new Vector3(0f, 0f, -1f));

			// At half time scale, a fresh press adds a second splash but no second bullet.
			Time.timeScale = 0.5f;
			Input.Release("Fire1");
			Input.Press("Fire1");
			Host.Step();
			Assert.Equal(1, Count("Bala(Clone)"));
			Assert.Equal(2, Count("Splash(Clone)"));

			// With the wall's collider off, the ray hits nothing and no splash is added.
			pared.collider.enabled = false;
			Input.Press("Fire1");
			Host.Step();
			Assert.Equal(2, Count("Splash(Clone)"));

			// Only a collision with the object tagged "Enemigo" writes "enemigo" to the log.
			Host.Send(particulas, "OnParticleCollision", pared);
			Assert.DoesNotContain("enemigo", Host.Log);
			Host.Send(particulas, "OnParticleCollision", enemigo);
			Assert.Contains("enemigo", Host.Log);
		}

		[Fact]
		public void ChaserAndTestBossSteerAfterTheirCues()
		{
			PerseguirBlanco jefe = null; PruebaBoss prueba = null; GameObject suelo = null;
			Host.Build(() =>
			{
				jefe = On<PerseguirBlanco>("Jefe", typeof(Rigidbody));
				jefe.transform.position = new Vector3(0f, 3f, 0f);
				prueba = On<PruebaBoss>("Prueba", typeof(MeshRenderer), typeof(BoxCollider));
				prueba.enabled = false;
				suelo = Obj("Suelo", "Suelo", typeof(BoxCollider));
			});
			Host.Step();
			// NuevaPosicion gives a velocity of (15, -2, 0). ActivarDisparo zeroes the vertical
			// part, and 30 steps later the descent resumes.
			Host.Send(jefe.gameObject, "NuevaPosicion", 1f);
			Host.Step();
			Assert.Equal(new Vector3(15f, -2f, 0f), jefe.rigidbody.velocity);
			Host.Send(jefe.gameObject, "ActivarDisparo");
			Host.Step();
			Assert.Equal(new Vector3(15f, 0f, 0f), jefe.rigidbody.velocity);
			Host.Step(30);
			Assert.Equal(new Vector3(15f, -2f, 0f), jefe.rigidbody.velocity);

			// Toggles visibility on, off and on again before the boss is expected to move.
			Host.Visible(prueba.gameObject, true);
			Host.Visible(prueba.gameObject, false);
			Host.Visible(prueba.gameObject, true);
			// The test boss stays at the origin for 75 steps, then slides left with y still at 0,
			// and then starts to fall.
			Host.Step(75);
			Assert.Equal(Vector3.zero, prueba.transform.position);
			Host.Step(30);
			Assert.Equal(0f, prueba.transform.position.y);
			Assert.True(prueba.transform.position.x < -1f);
			Host.Step(24);
			Assert.InRange(prueba.transform.position.y, -1.6f, -1f);
			// Staying on the floor trigger stops the fall: y is unchanged over the next 5 steps.
			Host.TriggerStay(prueba.gameObject, suelo);
			float y = prueba.transform.position.y;
			Host.Step(5);
			Assert.Equal(y, prueba.transform.position.y);
		}

		[Fact]
		public void AnimationManagerIphoneHitHoldsOffOtherClips()
		{
			AnimationManagerIphone dot = null;
			Host.Build(() =>
			{
				// The sprite animator is a sibling, and the manager's anim field is pointed at it
				// by hand.
				dot = On<AnimationManagerIphone>("Dot", typeof(tk2dSpriteAnimator));
				dot.anim = dot.GetComponent<tk2dSpriteAnimator>();
				dot.AnimClip = 2;
			});
			Host.Step();
			Assert.Equal("Hit", dot.anim.CurrentClip.name);
			// While Hit plays, a switch to clip 1 is held off for at least 40 steps and applied by
			// step 50; clip 3 then replaces Jump on the next step.
			dot.AnimClip = 1;
			Host.Step(40);
			Assert.Equal("Hit", dot.anim.CurrentClip.name);
			Host.Step(10);
			Assert.Equal("Jump", dot.anim.CurrentClip.name);
			dot.AnimClip = 3;
			Host.Step();
			Assert.Equal("Shoot", dot.anim.CurrentClip.name);
		}
	}
}
