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
			GameObject bibop = null;
			var disparo = new AudioClip();
			Scene(() =>
			{
				bibop = Enemy("Bibop", typeof(Bibop));
				var b = bibop.GetComponent<Bibop>();
				b.Waypoints = new[] { Obj("P0", null).transform, Obj("P1", null).transform };
				b.Waypoints[1].position = new Vector3(-10, 0, 0);
				b.Proyectile = Bala;
				b.Dot = Dot.transform;
				b.AudioDisparo = disparo;
			});
			Host.Visible(bibop, true);
			Host.Run(1.1f);
			Assert.Single(Clones("Bala"));
			Host.Visible(bibop, false);
			Host.Step();
			Assert.True(bibop == null);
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
			Assert.Empty(Clones("Bala"));
		}

		Text Hud;
		ManejadorNiveles Niveles()
		{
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
				blanco = Obj("Blanco", null, typeof(BoxCollider), typeof(ManejadorBlancos));
				var s = blanco.GetComponent<ManejadorBlancos>();
				s.ManejadorNivelesArmas = Niveles().gameObject;
				s.Arma = Host.Prefab("BalaDot", typeof(ArmasEstado));
				s.Explosion = Host.Prefab("Explosion");
				s.Score = 300;
			});
			Host.TriggerEnter(blanco, Shot("Armas"));
			Assert.Equal("Score \n1000", Hud.text);
			Host.TriggerEnter(blanco, Shot("Armas"));
			Assert.Equal(1300, Score.ScoreAcumulado);
			Assert.Equal("Score \n1300", Hud.text);
		}
	}
}
