/*
 * Checks decorative and timed scene scripts by frame count or seconds: turning, drifting, growing
 * and colour cycling, effects that stop or destroy themselves when their renderer leaves view,
 * delayed enables and fades, a curve-driven fade, and objects created from Host.Resources by name.
 * Host.Visible simulates a renderer entering or leaving view. The "== null" checks after
 * self-destruction rely on Unity's overloaded equality for destroyed objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class SceneryTests : GameTest
	{
		static T On<T>(string name, params System.Type[] others) where T : Component
		{
			return Obj(name, null, others).AddComponent<T>();
		}

		[Fact]
		public void SceneryTurnsDriftsPulsesAndCyclesColours()
		{
			rotar planeta = null; TranslateSprite nube = null; AutoDestruir humo = null; tk2dSpriteSync estrella = null; TamanyoMoco moco = null;
			Host.Build(() =>
			{
				planeta = On<rotar>("Planeta");
				nube = On<TranslateSprite>("Nube");
				// A speed of 2 should carry the cloud to x 2 after 60 steps, and Altura -1 sets
				// its y to -1.
				nube.Velocidad = 2f; nube.Altura = -1f;
				humo = On<AutoDestruir>("Humo");
				// The smoke rises to y 1.5 by step 30 and, with nTime 0.75, is gone by step 60.
				humo.nTime = 0.75f;
				estrella = On<RandomizeColorSprite>("Estrella", typeof(tk2dSpriteSync)).GetComponent<tk2dSpriteSync>();
				moco = On<TamanyoMoco>("Moco", typeof(MeshRenderer));
			});
			Host.Step();
			// The mucus only grows after becoming visible: 1.3 at step 30 and 1.6 at step 60, so
			// about 0.3 per 30 steps.
			Host.Visible(moco.gameObject, true);
			Host.Step(29);
			// The first sampled colour is kept to show that the cycle moves on to a different one
			// by step 60.
			Color first = estrella.color;
			Assert.NotEqual(Color.white, first);
			Assert.Equal(1.5f, humo.transform.position.y, 1);
			Assert.Equal(1.3f, moco.transform.localScale.x, 1);
			Host.Step(30);
			Assert.Equal(9f, planeta.transform.eulerAngles.z, 1);
			Assert.True(nube.transform.position == new Vector3(2f, -1f, 0f));
			Assert.True(humo == null);
			Assert.NotEqual(first, estrella.color);
			Assert.Equal(1.6f, moco.transform.localScale.x, 1);
		}

		[Fact]
		public void OffScreenEffectsStopOrDestroyThemselves()
		{
			Translate ruta = null; PruebaInterpolacion gusano = null; TranslateRotate roca = null; TranslateCamara fondo = null; TranslateIzquierda nave = null;
			var clip = new AudioClip();
			Host.Build(() =>
			{
				// Waypoint A is at the origin and B at x 10; both movers use the same pair.
				Transform a = Obj("A", null).transform, b = Obj("B", null).transform;
				b.position = new Vector3(10f, 0f, 0f);
				ruta = On<Translate>("Ruta", typeof(MeshRenderer));
				ruta.Waypoints = new[] { a, b };
				gusano = On<PruebaInterpolacion>("Gusano", typeof(MeshRenderer), typeof(tk2dSpriteAnimator));
				gusano.Waypoints = new[] { a, b };
				gusano.ClipStart = clip;
				roca = On<TranslateRotate>("Roca", typeof(MeshRenderer));
				roca.Speed = 2f;
				fondo = On<TranslateCamara>("Fondo", typeof(MeshRenderer));
				fondo.Velocidad = 1f;
				nave = On<TranslateIzquierda>("Nave", typeof(MeshRenderer), typeof(Rigidbody));
				// The rigidbody velocity is expected to equal this Velocidad on x.
				nave.Velocidad = -3f;
			});
			Host.Step();
			// Every mover becomes visible at once. Within 30 steps the worm's animator plays, its
			// start clip plays at a point, and the others move.
			foreach (Component c in new Component[] { ruta, gusano, roca, fondo, nave }) Host.Visible(c.gameObject, true);
			Host.Step(30);
			tk2dSpriteAnimator anim = gusano.GetComponent<tk2dSpriteAnimator>();
			Assert.True(anim.Playing);
			Assert.Equal(clip, AudioSource.PlayedAtPoint[0]);
			Assert.True(ruta.transform.position.x > 1f);
			Assert.True(roca.transform.position.x > 0.5f);
			Assert.Equal(new Vector3(-3f, 0f, 0f), nave.rigidbody.velocity);

			// After all five leave view, within 10 steps the path and worm components disable
			// themselves and the animator stops. The rock freezes in place, and the background and
			// left-moving ship are destroyed.
			foreach (Component c in new Component[] { ruta, gusano, roca, fondo, nave }) Host.Visible(c.gameObject, false);
			Vector3 parada = roca.transform.position;
			Host.Step(10);
			Assert.False(ruta.enabled);
			Assert.False(gusano.enabled);
			Assert.False(anim.Playing);
			Assert.Equal(parada, roca.transform.position);
			Assert.True(fondo == null && nave == null);
		}

		[Fact]
		public void DelayedEffectsWaitTheirTime()
		{
			Image boton = null; Renderer luz = null; Text titulo = null; TranslateRotate roca = null;
			Host.Build(() =>
			{
				DelayActive d = On<DelayActive>("Boton", typeof(Image));
				// A delay of 1 before enabling the image and another 1 before turning it off
				// again.
				d.tiempoRetardo = 1; d.autoDestroy = true; d.tiempoDestroy = 1;
				boton = d.GetComponent<Image>();
				luz = On<DelayRender>("Luz", typeof(MeshRenderer)).GetComponent<Renderer>();
				luz.enabled = false;
				luz.GetComponent<DelayRender>().TimeDelay = 1.5f;
				titulo = On<CambiarAlphaLabelLevel>("Titulo", typeof(Text)).GetComponent<Text>();
				roca = On<TranslateRotate>("Roca", typeof(MeshRenderer));
				roca.Speed = 2f; roca.Delay = 1f;
			});
			// At step 51 nothing delayed has fired yet: the image and light are off, the title is
			// fully opaque and the delayed rock is still at the origin.
			Host.Step();
			Host.Visible(roca.gameObject, true);
			Host.Step(50);
			Assert.False(boton.enabled);
			Assert.False(luz.enabled);
			Assert.Equal(1f, titulo.color.a);
			Assert.Equal(Vector3.zero, roca.transform.position);
			// By step 81 the image is on, the title alpha has dipped to 0.1–0.25 and the rock has
			// started moving.
			Host.Step(30);
			Assert.True(boton.enabled);
			Assert.False(luz.enabled);
			Assert.InRange(titulo.color.a, 0.1f, 0.25f);
			Assert.True(roca.transform.position.x > 0.3f);
			// By step 141 the image is off again and the light, delayed 1.5, is on. The title
			// alpha recovers to 0.6–0.75, then 0.7–0.85 by step 201, and the title is destroyed by
			// step 291.
			Host.Step(60);
			Assert.False(boton.enabled);
			Assert.True(luz.enabled);
			Assert.InRange(titulo.color.a, 0.6f, 0.75f);
			Host.Step(60);
			Assert.InRange(titulo.color.a, 0.7f, 0.85f);
			Host.Step(90);
			Assert.True(titulo == null);
		}

		[Fact]
		public void APingPongFadeFollowsItsCurve()
		{
			PingPongUI fade = null;
			Host.Build(() =>
			{
				fade = On<PingPongUI>("Brillo", typeof(Image));
				// A linear curve from (0, 0) to (1, 1) with start 0 and end 1, so half a second
				// should give an alpha near 0.5; the range allows for frame rounding.
				fade.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
				fade.valorInicial = 0; fade.valorFinal = 1;
				fade.tipoMovimiento = PingPongUI.Movimiento.cambiarAlpha;
			});
			Host.Run(0.5f);
			Assert.InRange(fade.GetComponent<Image>().color.a, 0.45f, 0.55f);
		}

		[Fact]
		public void ResourcesLoadedByNameAreSpawnedAndShown()
		{
			// Resource keys the three loaders look up by name: a prefab, an animation with a
			// "Volar" clip and a sprite collection.
			Host.Resources["Enemigos/Bit"] = Host.Prefab("Bit", typeof(MeshRenderer));
			Host.Resources["Anim/Bit"] = new tk2dSpriteAnimation { clips = new[] { new tk2dSpriteAnimationClip { name = "Volar" } } };
			var coleccion = new tk2dSpriteCollectionData();
			Host.Resources["Intro1"] = coleccion;
			CargarResource2 animado = null; GameObject intro = null;
			Host.Build(() =>
			{
				CargarResource spawn = On<CargarResource>("Spawn");
				spawn.StringRecurso = "Enemigos/Bit";
				spawn.transform.position = new Vector3(4f, 2f, 0f);
				animado = On<CargarResource2>("Animado", typeof(MeshRenderer));
				animado.StringResource = "Anim/Bit";
				CargarResourceIntros cri = On<CargarResourceIntros>("Intro");
				cri.NombreCollection = "Intro1"; cri.NombreSprite = "cara";
				intro = cri.gameObject;
			});
			Host.Step();
			// The spawned copy appears at the spawner's own position (4, 2, 0).
			Assert.Equal(new Vector3(4f, 2f, 0f), GameObject.Find("Bit(Clone)").transform.position);
			tk2dSprite sprite = intro.GetComponent<tk2dSprite>();
			// The intro loader assigns the very collection instance stored under "Intro1" and the
			// sprite name given.
			Assert.Same(coleccion, sprite.Collection);
			Assert.Equal("cara", sprite.spriteName);
			tk2dSpriteAnimator anim = animado.GetComponent<tk2dSpriteAnimator>();
			// The loaded animation does not play until the object becomes visible; it then starts
			// "Volar".
			Assert.False(anim.Playing);
			Host.Visible(animado.gameObject, true);
			Assert.Equal("Volar", anim.CurrentClip.name);
			// After both leave view, one step destroys them.
			Host.Visible(animado.gameObject, false);
			Host.Visible(intro, false);
			Host.Step();
			Assert.True(animado == null && intro == null);
		}
	}
}
