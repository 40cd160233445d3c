using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class CutsceneTests : GameTest
	{
		static readonly Sprite F1 = new Sprite { name = "f1" }, F2 = new Sprite { name = "f2" };
		static GameObject cejas;
		static Image Principal() { return GameObject.Find("ImagenPrincipal").GetComponent<Image>(); }

		// The boss-1 intro scene: two frames, the first bringing in the eyebrows, and the Skip button.
		static void Intro()
		{
			Add<Image>("FondoNegro");
			Add<Image>("ImagenPrincipal");
			Obj("Skip", null, typeof(Image), typeof(Skip));
			cejas = Obj("Cejas", null, typeof(tk2dSprite));
			var c = cejas.AddComponent<CambiarAlphaCejas>();
			c.IsOjos4 = true;
			c.TiempoEspera = 0.5f;
			c.Arriba = 10;
			cejas.SetActive(false);
			var m = Obj("Intro", null, typeof(AudioSource)).AddComponent<ManagerCameraIntro>();
			m.nombreEscena = "Boss1";
			m.spritesEscena = new List<EstructuraCutScene>
			{
				new EstructuraCutScene { spriteCutScene = F1, tiempoRetardo = 3, tipoComportamiento = EstructuraCutScene.Comportamientos.AddGameObject, spriteConComportamiento = new[] { cejas } },
				new EstructuraCutScene { spriteCutScene = F2, tiempoRetardo = 1 },
			};
		}

		[Fact]
		public void IntroPlaysItsFramesThenProfileReplaysOnlySeenIntros()
		{
			Host.SceneBuilders["IntroBoss01"] = Intro;
			Application.LoadLevel("IntroBoss01");
			Host.Step(2);
			Assert.Same(F1, Principal().sprite);
			Assert.True(cejas.activeSelf);
			Host.Run(2.6f);
			var sprite = cejas.GetComponent<tk2dSprite>();
			Assert.Equal(1f, sprite.color.a, 1);
			Assert.Equal(2f, cejas.transform.position.y, 1);
			Host.Run(2.5f);
			Assert.Same(F2, Principal().sprite);
			Assert.False(cejas.activeSelf);
			Host.Run(2.5f);
			Assert.Equal("IntroBoss01", Host.LevelsLoaded[^1]);
			Host.Run(3f);
			Assert.Equal("Boss1", Host.LevelsLoaded[^1]);
			Assert.Equal(1, PlayerPrefs.GetInt("IntroBoss01"));

			// the profile: a seen intro replays (and, seen, its end leads to the main menu); an unseen one stays locked
			Sprite locked = new Sprite();
			ActivarIntroPerfil Perfil(string escena)
			{
				var p = Obj(escena + "Boton", null, typeof(Image)).AddComponent<ActivarIntroPerfil>();
				p.NombreEscena = escena;
				p.FundidoNegro = Add<Image>("Fundido");
				p.AudioJuego = Add<AudioSource>("Musica");
				p.SpriteBloqueado = locked;
				p.SpriteCandado = Add<Image>(escena + "Candado");
				return p;
			}
			ActivarIntroPerfil visto = null, nuevo = null;
			Host.Build(() => { visto = Perfil("IntroBoss01"); nuevo = Perfil("IntroBoss02"); });
			Host.Step();
			Assert.True(nuevo.SpriteCandado.enabled);
			Assert.Same(locked, nuevo.GetComponent<Image>().sprite);
			Assert.False(visto.SpriteCandado.enabled);
			Host.Click(nuevo.gameObject);
			Host.Run(1f);
			Assert.Equal("Boss1", Host.LevelsLoaded[^1]);
			Host.Click(visto.gameObject);
			Host.Run(1f);
			Assert.Equal("IntroBoss01", Host.LevelsLoaded[^1]);
			Host.Run(8f);
			Assert.Equal("IntroBoss01", Host.LevelsLoaded[^1]);
			Host.Run(3f);
			Assert.Equal("MainMenu", Host.LevelsLoaded[^1]);
		}

		// A last frame that swaps in a second sprite still ends the intro and loads the next scene.
		[Fact]
		public void IntroEndingOnASpecialSpriteLoadsTheNextScene()
		{
			Sprite ojos = new Sprite { name = "f3" };
			Host.SceneBuilders["IntroBoss01"] = () =>
			{
				Intro();
				EstructuraCutScene ultimo = GameObject.Find("Intro").GetComponent<ManagerCameraIntro>().spritesEscena[1];
				ultimo.tipoComportamiento = EstructuraCutScene.Comportamientos.SpecialSprite;
				ultimo.spriteEspecial = ojos;
			};
			Application.LoadLevel("IntroBoss01");
			Host.Run(8.5f);
			Assert.Same(ojos, Principal().sprite);
			Host.Run(4f);
			Assert.Equal("Boss1", Host.LevelsLoaded[^1]);
		}

		// Skip ends the intro at once: the music fades and the next scene loads; the intro counts as seen.
		[Fact]
		public void SkipLoadsTheNextSceneAtOnce()
		{
			Host.SceneBuilders["IntroBoss01"] = Intro;
			Application.LoadLevel("IntroBoss01");
			Host.Step(2);
			Host.Click(GameObject.Find("Skip"));
			Assert.Null(GameObject.Find("Skip"));
			Host.Run(2.1f);
			Assert.Equal("Boss1", Host.LevelsLoaded[^1]);
			Assert.Equal(1, PlayerPrefs.GetInt("IntroBoss01"));
		}

		// Eyes fade in (after 2 s) in place when their animation calls ActivarCejas.
		[Fact]
		public void EyesFadeInWhenCalled()
		{
			var ojos = Obj("Ojos", null, typeof(tk2dSprite)).AddComponent<CambiarAlphaOjos>();
			ojos.IsOjos = true;
			ojos.Arriba = 10;
			Host.Step();
			Host.Send(ojos.gameObject, "ActivarCejas");
			Host.Run(3f);
			Assert.Equal(0.5f, ojos.GetComponent<tk2dSprite>().color.a, 1);
			Host.Run(1.1f);
			Assert.Equal(1f, ojos.GetComponent<tk2dSprite>().color.a);
			Assert.Equal(0f, ojos.transform.position.y);
		}

		// The credits roll up, fade out after 33 s and load their scene; the first viewing marks Creditos, and a later
		// viewing goes back to the menu (2).
		[Fact]
		public void CreditsRollMarkCreditosAndLoadTheirScene()
		{
			for (int vez = 0; vez < 2; vez++)
			{
				TranslateArriba c = null;
				Host.Build(() =>
				{
					c = Add<TranslateArriba>("Creditos");
					c.Velocidad = 1;
					c.EscenaACargar = 35;
					c.FundidoNegro = Add<Image>("Fundido");
					c.AudioJuego = Add<AudioSource>("Musica");
				});
				Host.Run(10f);
				Assert.Equal(10f, c.transform.position.y, 0);
				Assert.Equal(1, PlayerPrefs.GetInt("Creditos"));
				Assert.Equal(1f, c.AudioJuego.volume);
				Host.Run(23.5f);
				Assert.Equal(vez, Host.LevelsLoaded.Count);
				Host.Run(1f);
				Assert.Equal(vez == 0 ? "35" : "2", Host.LevelsLoaded[^1]);
			}
		}
	}
}
