/*
 * Plays the end of a level in the NivelTest scene. FinDeNivel adds the end trigger and a reward
 * meteor that cycles through four prizes, and Disparar shoots it while a chosen prize shows.
 * Reaching FinEscena grades the run and saves it into stored arrays indexed by level. The grade
 * comes from the stardust collected, or from the seconds left in a boss level, and it does not
 * replace a better stored grade. The final level's results save and report the score only when it
 * beats the stored best.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class LevelEndTests : NivelTest
	{
		Estadisticas Est;
		GameObject Trigger;
		ControlDotIphone Control;

		/// <summary>The end of a level: the PrepararFinal trigger holding the reward meteor, the ground sensor and FinEscena (results and Final).</summary>
		void FinDeNivel(int nivel, bool boss = false)
		{
			Host.Resources["ExplosionPrefab"] = Host.Prefab("ExplosionPrefab", typeof(tk2dSpriteAnimator));
			Nivel(() =>
			{
				// The hero starts at x = 100, and the meteor appears 38 units ahead of him, at x =
				// 138.
				Dot.transform.position = new Vector3(100, 0, 0);
				Est = Resultados(nivel);
				Est.IsBoss = boss;
				Est.gameObject.AddComponent<Final>();
				var suelo = Add<TriggerSuelo>("TriggerSuelo");
				var m = Host.Prefab("MeteoritoFinal", typeof(BoxCollider), typeof(tk2dSprite)).AddComponent<MeteoritoRegalo>();
				m.SpritesRegalo = new tk2dSprite[4];
				// Prize sprite i gets spriteId i, which matches prize numbers 0 to 3 in Disparar.
				for (int i = 0; i < 4; i++) (m.SpritesRegalo[i] = Host.Prefab("Regalo" + i, typeof(tk2dSprite)).GetComponent<tk2dSprite>()).spriteId = i;
				m.SonidosRegalo = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
				m.PiruletaPrefab = Host.Prefab("Piruleta");
				m.BitPrefab = Host.Prefab("Bit");
				m.Particulas = Host.Prefab("Particulas", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				m.FuegoJetPack = Obj("FuegoJetPack", null);
				m.ScriptEstadisticas = Est;
				m.ScriptControlDot = Control = Dot.GetComponent<ControlDotIphone>();
				m.ScriptSuelo = suelo;
				m.NivelGuardarDatos = nivel;
				m.IsBoss = boss;
				m.NivelPlaneta = 2;
				var p = (Trigger = Obj("PrepararFinal", null, typeof(BoxCollider))).AddComponent<PrepararFinal>();
				p.MeteoritoFinal = m.gameObject;
				p.ScriptSuelo = suelo;
				// Only a boss level gets a clock, set to 60 s; the boss grade reads the seconds
				// left on it.
				if (boss) Obj("Crono", null, typeof(Text)).AddComponent<Cronometro>().seconds = 60;
			});
			Host.Step(5);
		}

		/// <summary>Reaches the end trigger and shoots the meteor while it shows prize 0 (crown), 1 (2000), 2 (5000) or 3 (a bit).</summary>
		void Disparar(int premio)
		{
			Host.TriggerEnter(Trigger, Dot);
			// The meteor clone is looked up as soon as the trigger spawns it, before any step.
			GameObject met = GameObject.Find("MeteoritoFinal(Clone)");
			Host.Step();
			// Each prize shows for 0.3 s, and the wait ends 0.05 s after the (premio + 1)-th mark;
			// for prize 2 that is 0.3 × 3 + 0.05 = 0.95 s.
			Host.Run(0.3f * (premio + 1) + 0.05f);
			Host.TriggerEnter(met, Obj("Bala", "ArmaDot", typeof(BoxCollider)));
		}

		[Fact]
		public void ShootingTheRewardMeteorAndReachingTheEndGradesAndSavesTheLevel()
		{
			FinDeNivel(3);
			Niveles.Stardust = 50;
			Acumulado.ScoreAcumulado = 1200;
			// The end trigger halts the hero in a bubble and stops the camera scroll.
			Host.TriggerEnter(Trigger, Dot);
			GameObject met = GameObject.Find("MeteoritoFinal(Clone)");
			Assert.Equal(138f, met.transform.position.x);
			Assert.Equal(0f, Control.Velocidad);
			Assert.True(Control.IsBurbuja);
			Assert.False(Camera.main.GetComponent<ScrollAutomaticoNuevo>().enabled);

			Host.Step();
			Host.Run(0.35f);
			// 0.35 s lands on prize 0, the crown, which is stored for level 3.
			Host.TriggerEnter(met, Obj("Bala", "ArmaDot", typeof(BoxCollider)));
			Assert.True(PlayerPrefsX.GetBoolArray("DatosCorona")[3]);
			Assert.False(Control.ActivarTactil || Control.IsBurbuja);
			Assert.Equal(8f, Control.Velocidad);

			Host.TriggerEnter(Est.gameObject, Dot);
			Host.Run(2f);
			Assert.True(OFin.activeSelf);
			Assert.False(BotonPausa.GetComponent<Image>().enabled);
			// With the crown and 50 stardust this run grades A+, worth three stars, opens level 4
			// and saves the 1200 score.
			Assert.Equal("A+", PlayerPrefsX.GetStringArray("DatosRanking")[3]);
			Assert.Equal(50, PlayerPrefsX.GetIntArray("DatosStardust")[3]);
			Assert.Equal(3, PlayerPrefs.GetInt("TotalEstrellas"));
			Assert.True(PlayerPrefsX.GetBoolArray("DatosNivelCompletado")[3]);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosBloqueo")[4]);
			Assert.Equal(1200, PlayerPrefs.GetInt("DatosScore"));
			Assert.Equal(" 50/50", Labels[0].text);
		}

		[Fact]
		public void ABossMeteorMarksThePlanetAndTheGradeGoesByTheSecondsLeft()
		{
			FinDeNivel(7, true);
			PlayerPrefsX.SetStringArray("DatosRanking", new[] { "SC", "SC", "SC", "SC", "SC", "SC", "SC", "B", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC" });
			PlayerPrefs.SetInt("TotalEstrellas", 1);
			// Prize 2 adds 5000 to the score, and a boss meteor marks planet 2.
			Disparar(2);
			Assert.Equal(5000, Acumulado.ScoreAcumulado);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosPlaneta")[2]);
			Assert.False(OFin.activeSelf);
			// A boss level shows its results only after about 3 s, and the first label shows the
			// seconds left on the clock.
			Host.Run(3.1f);
			Assert.True(OFin.activeSelf);
			float segundos = GameObject.Find("Crono").GetComponent<Cronometro>().seconds;
			Assert.True(segundos > 50);
			Assert.Equal(" " + segundos, Labels[0].text);
			Host.Run(1.6f);
			// The stored B becomes A+, so the star total goes from 1 to 3; a boss level is not
			// marked as completed.
			Assert.Equal("A+", PlayerPrefsX.GetStringArray("DatosRanking")[7]);
			Assert.Equal(3, PlayerPrefs.GetInt("TotalEstrellas"));
			Assert.False(PlayerPrefsX.GetBoolArray("DatosNivelCompletado")[7]);
			Assert.Equal(5000, PlayerPrefs.GetInt("DatosScore"));
		}

		[Fact]
		public void AGradeNeverDropsAndDoubledStardustCountsHalf()
		{
			FinDeNivel(3);
			PlayerPrefsX.SetStringArray("DatosRanking", new[] { "SC", "SC", "SC", "A", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC", "SC" });
			PlayerPrefs.SetInt("TotalEstrellas", 2);
			// With DobleValor set, 61 stardust counts as 61 / 2 = 30, shown as 30/50. That lower
			// grade does not replace the stored A, so the stars stay at 2.
			PlayerPrefs.SetInt("DobleValor", 1);
			PlayerPrefs.SetInt("DatosScore", 9000);
			PlayerPrefs.SetInt("BitFinal", 5);
			Niveles.Stardust = 61;
			Acumulado.ScoreAcumulado = 100;
			// Prize 3 drops a bit without changing BitFinal.
			Disparar(3);
			Assert.NotNull(GameObject.Find("Bit(Clone)"));
			Assert.Equal(5, PlayerPrefs.GetInt("BitFinal"));
			Host.TriggerEnter(Est.gameObject, Dot);
			Host.Run(1.6f);
			Assert.Equal(" 30/50", Labels[0].text);
			Assert.Equal("A", PlayerPrefsX.GetStringArray("DatosRanking")[3]);
			Assert.Equal(2, PlayerPrefs.GetInt("TotalEstrellas"));
			Assert.Equal(30, PlayerPrefsX.GetIntArray("DatosStardust")[3]);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosBloqueo")[4]);
			// The run's 100 score is below the stored 9000, so 9000 is kept and shown.
			Assert.Equal(9000, PlayerPrefs.GetInt("DatosScore"));
			Assert.Equal("9000", Labels[1].text);
		}

		[Fact]
		public void MoreThanFiftyStardustGradesAPlus()
		{
			FinDeNivel(3);
			// 60 stardust with no prize shot still grades A+.
			Niveles.Stardust = 60;
			Host.TriggerEnter(Est.gameObject, Dot);
			Host.Run(1.6f);
			Assert.Equal("A+", PlayerPrefsX.GetStringArray("DatosRanking")[3]);
		}

		/// <summary>The final level's end: FinEscena with EstadisticasFinal, the objects it switches and the clock at 40 s.</summary>
		void FinalDelJuego()
		{
			Nivel(() =>
			{
				var e = Add<EstadisticasFinal>("FinEscena");
				e.CamaraEstadisticas = Panel;
				e.LabelEstadisticas = Labels;
				e.ObjetosPausa = OPausa; e.ObjetosFin = OFin; e.ObjetosResucitar = ORes;
				e.FlechaIzquierda = Obj("FlechaIzquierda", null); e.FlechaDerecha = Obj("FlechaDerecha", null);
				e.NewRecord = Add<Text>("NewRecord");
				e.LabelMensajeFinal = Add<Text>("MensajeFinal");
				e.NewRecord.enabled = e.LabelMensajeFinal.enabled = false;
				e.NivelGuardarDatos = 18;
				e.NivelPlaneta = 9;
				// The 40 s on this clock is what the first results label shows.
				Obj("Crono", null, typeof(Text)).AddComponent<Cronometro>().seconds = 40;
			});
		}

		[Fact]
		public void TheFinalLevelsResultsUnlockMarkThePlanetAndReportTheBestScore()
		{
			FinalDelJuego();
			PlayerPrefs.SetInt("DatosScore", 700);
			Host.Step(5);
			Acumulado.ScoreAcumulado = 3000;
			// The final level's results appear at once, with time stopped, the right arrow hidden
			// and the closing message shown.
			Host.TriggerEnter(GameObject.Find("FinEscena"), Dot);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(OFin.activeSelf && !GameObject.Find("FlechaDerecha"));
			Assert.True(GameObject.Find("MensajeFinal").GetComponent<Text>().enabled);
			// Level data 18 unlocks index 19, and planet 9 is marked.
			Assert.True(PlayerPrefsX.GetBoolArray("DatosBloqueo")[19]);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosPlaneta")[9]);
			Assert.Equal(3000, PlayerPrefs.GetInt("DatosScore"));
			// 3000 beats the stored 700, so it is saved and reported to the GC_TotalScore
			// leaderboard.
			Assert.Equal(3000, Social.Reports[0].value);
			Assert.Equal("GC_TotalScore", Social.Reports[0].leaderboardID);
			Assert.Equal(" 40", Labels[0].text);
			Assert.Equal(" 3000", Labels[1].text);
			Host.Step(30);
			// Over 30 steps the panel slides to x = -8.
			Assert.Equal(-8f, Panel.transform.localPosition.x, 2);
		}

		[Fact]
		public void ScoreNotAboveTheBestIsNeitherSavedNorReported()
		{
			FinalDelJuego();
			PlayerPrefs.SetInt("DatosScore", 6000);
			Host.Step(5);
			Acumulado.ScoreAcumulado = 5200;
			// HacerEstadistica is called directly here rather than through the trigger.
			GameObject.Find("FinEscena").GetComponent<EstadisticasFinal>().HacerEstadistica(1);
			Assert.Equal(6000, PlayerPrefs.GetInt("DatosScore"));
			Assert.Empty(Social.Reports);
			Assert.False(GameObject.Find("NewRecord").GetComponent<Text>().enabled);
		}
	}
}
