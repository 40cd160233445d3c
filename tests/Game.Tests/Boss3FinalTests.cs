/*
 * Builds a complete final-boss scene with the BossScene helpers and plays it through using Host
 * time, visibility, trigger and Shoot calls, checking animations, health, bars, score and saved
 * progress. Escena wires up every part once: four turrets that share Bar4, a cannon with its own
 * bar, three red diamonds, two final diamonds, a laser head, a body whose collider starts off, and
 * the end-of-level statistics. The fields keep those references so a test can inspect the scene
 * after Host.Build returns. The first test goes through the phases in order, so each step depends
 * on the state the previous step left behind.
 */
using System;
using System.Linq;
using SmoothMoves;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class Boss3FinalTests : BossScene
	{
		BossWorld3Final Jefe;
		HealthBoss3Final Salud;
		ArtilugioBoss[] Torretas;
		ManejadorSaludCanyon Canyon;
		DiamanteRojoBoss[] Rojos;
		CambiarAlphaDiamante[] Finales;
		GameObject Cuerpo, Laser;
		HealthBarBoss Bar4, BarCanyon, BarBoss;
		InicioBoss3_2 Inicio;

		/// <summary>
		/// The collider starts enabled only when the first extra type is ArtilugioBoss, so turrets
		/// can be hit from the start. Red diamonds and the two final diamonds, which are made with
		/// no extra type, start with their collider off.
		/// </summary>
		static CambiarAlphaDiamante Diamante(string name, params Type[] types)
		{
			var go = Obj(name, null, new[] { typeof(tk2dSprite), typeof(BoxCollider), typeof(CambiarAlphaDiamante) }.Concat(types).ToArray());
			go.collider.enabled = types.Length > 0 && types[0] == typeof(ArtilugioBoss);
			return go.GetComponent<CambiarAlphaDiamante>();
		}

		void Escena()
		{
			// These are 20-entry all-false arrays, so the end of the fight can be checked by the
			// entries it sets: 15 and 3.
			PlayerPrefsX.SetBoolArray("DatosBloqueo", new bool[20]);
			PlayerPrefsX.SetBoolArray("DatosPlaneta", new bool[20]);
			Host.Build(() =>
			{
				Level();
				Obj("PoolDiamantes", null, typeof(PoolDiamantes)).GetComponent<PoolDiamantes>().Explosion = P("ExplosionDiamante");
				var go = Boss("BOSS4", typeof(BoneAnimation), typeof(BossWorld3Final), typeof(HealthBoss3Final));
				Jefe = go.GetComponent<BossWorld3Final>();
				Jefe.SpriteBoss = go.GetComponent<BoneAnimation>();
				Jefe.Dot = Dot;
				Jefe.PuntoDisparoCanyon = go.transform;
				Jefe.Proyectil = P("BalaBoss", typeof(Rigidbody), typeof(BoxCollider));
				Jefe.Crono = Crono;
				Jefe.ScriptBar4Diamantes = Bar4 = Bar("Barra4Diamantes");
				// 0.125 is chosen so that the 8 turret hits (4 turrets × 2) add up to 1; after
				// those hits the test expects Bar4 to be gone.
				Bar4.ValorBajar = 0.125f;
				Jefe.ScriptBarCanyon = BarCanyon = Bar("BarraCanyon");
				// 0.1 times the 10 cannon Shoot calls also adds up to 1, and after them BarCanyon
				// is expected to be destroyed.
				BarCanyon.ValorBajar = 0.1f;
				Jefe.ScriptBarBoss = BarBoss = Bar("BarraBoss");
				Torretas = Enumerable.Range(0, 4).Select(i => Diamante("Artilugio" + i, typeof(ArtilugioBoss)).GetComponent<ArtilugioBoss>()).ToArray();
				foreach (ArtilugioBoss a in Torretas)
				{
					a.Delay = 1;
					a.PosicionDot = Dot.transform;
					a.Proyectil = P("BalaArtilugio", typeof(Rigidbody));
					a.ScriptBoss = Jefe;
					a.ScriptHealth = Bar4;
					a.BrilloArtilugio = Obj("Brillo", null);
				}
				Jefe.ScriptAlphaDiamante = Torretas.Select(t => t.GetComponent<CambiarAlphaDiamante>()).ToArray();
				var canyon = Obj("Canyon", null, typeof(tk2dSprite), typeof(BoxCollider), typeof(CambiarAlphaDiamante), typeof(ManejadorSaludCanyon), typeof(ApuntarCanyon));
				Jefe.Canyon = canyon;
				Jefe.ScriptCanyon = Canyon = canyon.GetComponent<ManejadorSaludCanyon>();
				Canyon.Salud = 100;
				Canyon.ScriptBoss = Jefe;
				Canyon.ScriptBarHealth = BarCanyon;
				Canyon.Explosion = P("ExplosionCanyon", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				canyon.GetComponent<ApuntarCanyon>().Laser = Off(Obj("LaserCanyon", null));
				Rojos = Enumerable.Range(0, 3).Select(i => Diamante("Rojo" + i, typeof(DiamanteRojoBoss)).GetComponent<DiamanteRojoBoss>()).ToArray();
				foreach (DiamanteRojoBoss d in Rojos)
				{
					d.ValueX = 2;
					d.TimeTween = 1;
					d.PosicionDot = Dot.transform;
					d.Proyectil = P("BalaRoja", typeof(Rigidbody));
					d.ClipInmune = Sonido;
				}
				Jefe.ScriptAlphaDiamanteRojo = Rojos.Select(d => d.GetComponent<CambiarAlphaDiamante>()).ToArray();
				Jefe.ScriptAlphaDiamanteRojoFinal = Finales = new[] { Diamante("RojoFinal0"), Diamante("RojoFinal1") };
				var cabeza = Obj("CabezaLaser", null, typeof(tk2dSpriteSync), typeof(CambiarAlphaDiamante)).GetComponent<CambiarAlphaDiamante>();
				cabeza.CabezaLaser = true;
				Jefe.ScriptAlphaCabezaLaser = cabeza;
				Jefe.Laser = Laser = Off(Obj("Laser", null));
				Salud = go.GetComponent<HealthBoss3Final>();
				// In the main test, 35 Shoot calls take this from 1250 to 900 and 90 more take it
				// to 0, which is 10 per counted call.
				Salud.SaludMaxima = Salud.SaludActual = 1250;
				Salud.ScriptBarBoss = BarBoss;
				Salud.Laser = Laser;

				Salud.CuerpoMetal = Obj("CuerpoMetal", null);
				Salud.PuntosExplosion = Enumerable.Range(0, 6).Select(i => Add<Transform>("PuntoExplosion")).ToArray();
				Salud.ExplosionFinal = P("ExplosionFinal", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
				Salud.LuzAmarilla = Off(Obj("LuzAmarilla", null));
				Salud.JetPack = Obj("JetPack", null);
				Salud.ScriptDiamanteRojoFinal = Finales.Select(f => f.gameObject).ToArray();
				Cuerpo = Obj("CuerpoBossFinal", null, typeof(BoxCollider), typeof(ManejadorCuerpoBossFinal));
				// The body starts with its collider off, so the Shoot on it during the cannon
				// phase leaves health at 1250.
				Cuerpo.collider.enabled = false;
				Salud.CuboCuerpo = Cuerpo;
				var cuerpo = Cuerpo.GetComponent<ManejadorCuerpoBossFinal>();
				cuerpo.IsHide = false;
				cuerpo.SpriteBoss = Jefe.SpriteBoss;
				cuerpo.ScriptEnemigo = Salud;
				cuerpo.ScriptBoss = Jefe;
				Jefe.CuerpoBossFinal = Cuerpo;
				Jefe.ScriptManejadorCuerpo = cuerpo;
				var fin = Add<EstadisticasFinal>("FinEscena");
				fin.CamaraEstadisticas = Stats;
				fin.ObjetosResucitar = Obj("ObjetosResucitar", null);
				fin.ObjetosPausa = Obj("ObjetosPausa", null);
				fin.ObjetosFin = Off(Obj("ObjetosFin", null));
				fin.FlechaIzquierda = Obj("FlechaIzquierda", null);
				fin.FlechaDerecha = Obj("FlechaDerecha", null);
				fin.LabelEstadisticas = new[] { Add<Text>("LabelTiempo"), Obj("LabelScore", null, typeof(Text), typeof(RandomizeColorLabel)).GetComponent<Text>() };
				fin.LabelMensajeFinal = Add<Text>("LabelMensajeFinal");
				fin.NewRecord = Add<Text>("NewRecord");
				// With 14 here, the test expects entry 15 of DatosBloqueo to be set after the win;
				// NivelPlaneta 3 matches entry 3 of DatosPlaneta.
				fin.NivelGuardarDatos = 14;
				fin.NivelPlaneta = 3;
				Inicio = Obj("InicioBoss", null, typeof(BoxCollider), typeof(InicioBoss3_2)).GetComponent<InicioBoss3_2>();
				Inicio.ScriptBoss = Jefe;
				Inicio.ScriptDisparo = Dot.GetComponent<DisparoSelectivoIphone>();
			});
		}

		[Fact]
		public void FinalBossTurretsCannonDiamondsBodyToStatistics()
		{
			Escena();
			GameObject go = Jefe.gameObject;
			var control = Dot.GetComponent<ControlDotIphone>();
			var disparo = Dot.GetComponent<DisparoSelectivoIphone>();
			Host.Run(5f);
			Host.TriggerEnter(Inicio.gameObject, Dot);
			Host.Visible(go, true);
			foreach (ArtilugioBoss a in Torretas) Host.Visible(a.gameObject, true);
			// At 4.9 s after entering, touch and movement are still off and the turrets are only
			// partly faded in.
			Host.Run(4.9f);
			Assert.False(disparo.ActivarTactil);
			Assert.Equal(0f, control.Velocidad);
			Assert.InRange(Torretas[0].GetComponent<tk2dSprite>().color.a, 0.5f, 0.9f);
			// By 5.7 s, control is handed back at speed 15 and the timer and the turret bar are
			// showing.
			Host.Run(0.8f);
			Assert.True(disparo.ActivarTactil);
			Assert.Equal(15f, control.Velocidad);
			Assert.True(Crono.activeSelf);
			Assert.True(Bar4.gameObject.activeSelf);
			// Hiding the boss and showing it again comes before the check that it moves right over
			// the next second.
			Host.Visible(go, false);
			Host.Visible(go, true);
			float x = go.transform.position.x;
			Host.Run(1f);
			Assert.True(go.transform.position.x > x);
			Assert.Equal("001Stand", Jefe.SpriteBoss.CurrentAnimation);
			Assert.Equal(1f, Torretas[0].GetComponent<tk2dSprite>().color.a);
			// A turret bullet leaves with an x velocity of -15.
			Assert.Equal(-15f, Find("BalaArtilugio(Clone)").rigidbody.velocity.x);

			foreach (ArtilugioBoss a in Torretas) Shoot(a.gameObject, 2);
			// Two Shoot calls on each of the four turrets empty Bar4, and score reaches 1000.
			Assert.False(Bar4);
			Assert.Equal(1000, Score.ScoreAcumulado);
			Assert.Equal("003Enfado", Jefe.SpriteBoss.CurrentAnimation);
			// After 8 s the cannon phase is running: its bar shows, the 005Diamante animation
			// plays, and the boss is firing.
			Host.Run(8f);
			Assert.True(BarCanyon.gameObject.activeSelf);
			Assert.Equal("005Diamante", Jefe.SpriteBoss.CurrentAnimation);
			Assert.NotEqual(0, Count("BalaBoss(Clone)"));

			Shoot(Canyon.gameObject, 10);
			Assert.False(BarCanyon);
			Assert.Equal(4, Jefe.Comportamiento);
			Assert.Equal("006Diamante_Rompe", Jefe.SpriteBoss.CurrentAnimation);
			Shoot(Cuerpo, 1);
			Assert.Equal(1250, Salud.SaludActual);
			Host.Run(1.6f);
			Assert.True(BarBoss.gameObject.activeSelf);
			Assert.Equal("007Atacar_Mandibula", Jefe.SpriteBoss.CurrentAnimation);
			// A hit on a red diamond in this phase plays Sonido (its ClipInmune) one more time at
			// a point, which is counted against the earlier total.
			int sonidos = AudioSource.PlayedAtPoint.Count(c => c == Sonido);
			Shoot(Rojos[0].gameObject, 1);
			Assert.Equal(sonidos + 1, AudioSource.PlayedAtPoint.Count(c => c == Sonido));
			Host.Run(3f);
			Assert.NotEqual(0, Count("BalaRoja(Clone)"));

			// 35 calls bring health to 900, which is 0.72 of 1250, or 1 - 35 × 0.008 on the bar.
			// This also moves the boss to behaviour 5 and destroys the first red diamond.
			Shoot(Cuerpo, 35);
			Assert.Equal(900, Salud.SaludActual);
			Assert.Equal(1 - 35 * 0.008f, Value(BarBoss), 4);
			Assert.Equal(5, Jefe.Comportamiento);
			Assert.False(Rojos[0]);
			Shoot(Cuerpo, 1);
			// At 900, a further shot is not counted until the laser phase starts.
			Assert.Equal(900, Salud.SaludActual);
			Host.Run(2.5f);
			// 2.5 s later, the final diamonds' colliders are on; they started off because Diamante
			// was given no extra type.
			Assert.True(Finales[0].collider.enabled);
			Assert.Equal("010Cargar_Laser", Jefe.SpriteBoss.CurrentAnimation);
			Host.Run(2f);
			Assert.True(Laser.activeSelf);

			Shoot(Cuerpo, 90);
			Assert.Equal(0, Salud.SaludActual);
			Assert.Equal(21250, Score.ScoreAcumulado);
			Assert.False(BarBoss);
			Assert.False(control.enabled);
			Assert.False(disparo.ActivarTactil);
			Assert.False(Finales[0]);
			Assert.False(Cuerpo);
			// The timer stops at the kill, so 12 more seconds leave its reading unchanged.
			float segundos = Crono.GetComponent<Cronometro>().seconds;
			Host.Run(12f);
			Assert.Equal(segundos, Crono.GetComponent<Cronometro>().seconds);
			Assert.True(Stats.activeSelf);
			// The statistics view pauses the game by setting timeScale to 0.
			Assert.Equal(0f, Time.timeScale);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosBloqueo")[15]);
			Assert.True(PlayerPrefsX.GetBoolArray("DatosPlaneta")[3]);
			Assert.Equal(21250, PlayerPrefs.GetInt("DatosScore"));
			// Exactly one score report is sent, carrying the final score.
			Assert.Equal(21250, Social.Reports.Single().value);
		}

		[Fact]
		public void BeforeTheFightATurretSeenTwiceFiresOnceAndTheCannonIgnoresFlame()
		{
			Escena();
			// Seeing the same turret twice before the fight still produces only one bullet within
			// 2 s.
			Host.Visible(Torretas[0].gameObject, true);
			Host.Visible(Torretas[0].gameObject, true);
			// An object entering the cannon's trigger before the fight leaves its health at 100.
			Host.TriggerEnter(Canyon.gameObject, Obj("Llama", "Lanzallamas", typeof(BoxCollider)));
			Host.Run(2f);
			Assert.Equal(1, Count("BalaArtilugio(Clone)"));
			Assert.Equal(100, Canyon.Salud);
		}

		[Fact]
		public void ApuntarCanyonTurnsOneStepPerAimAndFlashesItsLaser()
		{
			ApuntarCanyon apuntar = null; GameObject laser = null;
			Host.Build(() => { apuntar = Add<ApuntarCanyon>("Canyon"); apuntar.Laser = laser = Off(Obj("LaserCanyon", null)); });
			// Each MoverCanyon switches the laser on straight away and off again within 1.05 s,
			// and turns the cannon by 25° on z: 25° after the first call and 50° after the second.
			for (int i = 1; i <= 2; i++)
			{
				Host.Send(apuntar.gameObject, "MoverCanyon");
				Assert.True(laser.activeSelf);
				Host.Run(1.05f);
				Assert.False(laser.activeSelf);
				Assert.Equal(25f * i, apuntar.transform.eulerAngles.z, 1);
			}
		}
	}
}
