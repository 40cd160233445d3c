/*
 * Tracks health for a boss driven by BossSmooth. ControlarSaludBoss applies each hit, switches the
 * shield while health is above 250, switches the boss to behaviour 2 when health falls to 250 or
 * below, and runs the death sequence once when health reaches zero. The death sequence pauses the
 * camera music, damages tagged enemies, clears enemy weapons and stardust, blocks touch shooting,
 * stops the countdown, adds 5000 score and starts Resplandor. Resplandor shows a light and hides
 * the boss. Update then eases timeScale from 0.5 up to 1 before DestruirBoss frees the player and
 * spawns the end bubble.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
	public int SaludMaxima = 300;
	
	public int SaludActual = 300;
	
	public GameObject Explosion;
	
	private BossSmooth ScriptBoss;
	
	public AudioClip SonidoExplosionBoss;
	
	public float TiempoPath;
	
	public Transform[] PuntosExplosion;
	
	private float tparam;
	
	public GameObject Burbuja;
	
	public GameObject PrefabFinEscena;
	
	public GameObject LuzAmarilla;
	
	private Transform MyTransform;
	
	private GameObject Dot;
	
	private bool ComportamientoActivo;
	
	private int ContadorSalud;
	
	public Transform[] WaypointBoss;
	
	public AudioClip ImpactoBoss;
	
	public ParticleSystem ExplosionFinal;
	
	private bool ActivarTimeScale;
	
	public TriggerSuelo ScriptSuelo;
	
	private ScoreAcumuladoScript ScriptScore;
	
	public Cronometro ScriptCronometro;
	
	private bool Activo;
	
	private bool Golpe;
	
	private void Awake()
	{
		this.ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		this.Dot = GameObject.FindGameObjectWithTag("Player");
		this.MyTransform = base.transform;
	}
	
	public void ControlarSaludBoss(int QuitarSalud)
	{
		// ContadorSalud counts hits, not damage.
		this.ContadorSalud++;
		AudioSource.PlayClipAtPoint(this.ImpactoBoss, this.MyTransform.position);
		// Uses the health from before this hit is applied. On the 25th counted hit above 250 it
		// calls CambiarEscudo and resets the count.
		if (this.ContadorSalud == 25 && this.SaludActual > 250)
		{
			this.ScriptBoss = base.gameObject.GetComponent<BossSmooth>();
			this.ScriptBoss.CambiarEscudo();
			this.ContadorSalud = 0;
		}
		this.SaludActual -= QuitarSalud;
		// A negative QuitarSalud heals, but never beyond SaludMaxima.
		if (this.SaludActual > this.SaludMaxima)
		{
			this.SaludActual = this.SaludMaxima;
		}
		if (this.SaludMaxima < 1)
		{
			this.SaludMaxima = 1;
		}
		// Runs once, guarded by ComportamientoActivo. For example, a hit from 260 down to 240
		// triggers it, but a hit that drops health straight to 1 or below does not.
		if (this.SaludActual <= 250 && this.SaludActual > 1 && !this.ComportamientoActivo)
		{
			this.ScriptBoss = base.GetComponent<BossSmooth>();
			this.ScriptBoss.SpriteBoss.CrossFade("stand2");
			this.ScriptBoss.CambiarComportamiento(2);
			this.ComportamientoActivo = true;
		}
		// Golpe keeps the death sequence to a single run even if more hits arrive before the boss
		// is destroyed.
		if (this.SaludActual < 1 && !this.Golpe)
		{
			this.Golpe = true;
			// Health is held at zero after a killing hit. For example, 20 health hit for 50 gives
			// 0, not -30.
			this.SaludActual = 0;
			Camera.mainCamera.GetComponent<AudioSource>().Pause();
			this.ScriptBoss = base.GetComponent<BossSmooth>();
			this.ScriptBoss.SpriteBoss.CrossFade("die");
			this.ScriptBoss.Comportamiento = 0;
			base.StartCoroutine(this.MoverTexto());
			GameObject[] enemigos = GameObject.FindGameObjectsWithTag("Enemigo");
			GameObject[] armasEnemigas = GameObject.FindGameObjectsWithTag("ArmaEnemigo");
			GameObject[] stardust = GameObject.FindGameObjectsWithTag("Stardust");
			for (int i = 0; i < enemigos.Length; i++)
			{
				ManejadorSaludEnemigoIphone saludEnemigo = enemigos[i].GetComponent<ManejadorSaludEnemigoIphone>();
				// Each object tagged Enemigo that has a ManejadorSaludEnemigoIphone takes 200
				// damage. Objects without one are skipped.
				if (saludEnemigo)
				{
					saludEnemigo.DecrementaSalud(200, true);
				}
			}
			for (int j = 0; j < armasEnemigas.Length; j++)
			{
				UnityEngine.Object.DestroyObject(armasEnemigas[j]);
			}
			for (int k = 0; k < stardust.Length; k++)
			{
				UnityEngine.Object.DestroyObject(stardust[k]);
			}
			// Touch shooting stays off until DestruirBoss turns it back on.
			this.Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil = false;
			AudioSource.PlayClipAtPoint(this.SonidoExplosionBoss, this.MyTransform.position);
			this.ScriptCronometro = GameObject.Find("Crono").GetComponent<Cronometro>();
			this.ScriptCronometro.CancelarCuentaAtras();
			base.StartCoroutine(this.Resplandor());
		}
	}
	
	private IEnumerator MoverTexto()
	{
		// Activo keeps the 5000 score from being added more than once. The one-second wait is
		// followed only by the end of the coroutine.
		if (!this.Activo)
		{
			this.Activo = true;
			this.ScriptScore.AcumularScore(5000, this.MyTransform.position);
			yield return new WaitForSeconds(1f);
			yield break;
		}
		yield break;
	}
	
	private IEnumerator Resplandor()
	{
		// Timeline: the light turns on at 2.5 s, the boss is hidden at 4.7 s, and at 6.2 s the
		// light turns off and the time ramp starts.
		yield return new WaitForSeconds(2.5f);
		this.LuzAmarilla.SetActive(true);
		yield return new WaitForSeconds(2.2f);
		base.gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(1.5f);
		this.LuzAmarilla.SetActive(false);
		this.ActivarTimeScale = true;
		yield break;
	}
	
	private void Update()
	{
		if (this.ActivarTimeScale)
		{
			// tparam grows by 2 per second of scaled time, so the ramp from 0.5 to 1 lasts a
			// little over half a second. DestruirBoss runs once, when tparam reaches 1.
			this.tparam += Time.deltaTime * 2f;
			Time.timeScale = Mathf.Lerp(0.5f, 1f, this.tparam);
			if (this.tparam >= 1f)
			{
				this.DestruirBoss();
				this.ActivarTimeScale = false;
			}
		}
	}
	
	private void DestruirBoss()
	{
		// Stops the player by zeroing direction and speed, restores touch shooting, shows the
		// player's bubble and marks the scene end on ScriptSuelo. It then spawns Burbuja at the
		// boss's x on y = 0.
		DisparoSelectivoIphone disparo = this.Dot.GetComponent<DisparoSelectivoIphone>();
		ControlDotIphone controlDot = this.Dot.GetComponent<ControlDotIphone>();
		controlDot.MoverDireccion = Vector3.zero;
		controlDot.Velocidad = 0f;
		disparo.ActivarTactil = true;
		controlDot.ActivarBurbuja(true);
		this.ScriptSuelo.FinEscena = true;
		UnityEngine.Object.Instantiate(this.Burbuja, new Vector2(this.MyTransform.position.x, 0f), Camera.mainCamera.transform.rotation);
		// The boss is removed 0.3 s later rather than at once.
		UnityEngine.Object.DestroyObject(base.gameObject, 0.3f);
	}
	
}
