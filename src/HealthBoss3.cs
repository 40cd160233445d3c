/*
 * Tracks health for a boss driven by BossWorld3. Each hit lowers SaludActual with an impact sound,
 * and the first drop below 1 runs the death sequence once. The death sequence pauses the music,
 * plays the Die animation, cancels boss shooting, damages tagged enemies and meteorites, removes
 * stardust, blocks touch shooting, stops the countdown and adds 5000 score. After 1.8 s,
 * PrepararMuerte sets Muerte. Update then brings the player's speed down to zero before
 * DestruirBoss restores shooting and spawns the end bubble.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthBoss3 : MonoBehaviour
{
	public int SaludMaxima = 300;
	
	public int SaludActual = 300;
	
	public GameObject Explosion;
	
	private BossWorld3 ScriptBoss;
	
	public AudioClip SonidoExplosionBoss;
	
	private GameObject BotonMainMenu;
	
	private GameObject BotonRestart;
	
	private Camera CamaraMenuPausa;
	
	public float TiempoPath;
	
	public GameObject Burbuja;
	
	public GameObject PrefabFinEscena;
	
	private Transform MyTransform;
	
	private GameObject Dot;
	
	private int ContadorSalud;
	
	public AudioClip ImpactoBoss;
	
	private ControlDotIphone ScriptControlDot;
	
	private float tparam;
	
	private bool Muerte;
	
	public TriggerSuelo ScriptSuelo;
	
	private ScoreAcumuladoScript ScriptScore;
	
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
		this.ContadorSalud++;
		AudioSource.PlayClipAtPoint(this.ImpactoBoss, this.MyTransform.position);
		// A negative QuitarSalud heals, and the clamp below keeps the result within SaludMaxima.
		this.SaludActual -= QuitarSalud;
		if (this.SaludActual > this.SaludMaxima)
		{
			this.SaludActual = this.SaludMaxima;
		}
		if (this.SaludMaxima < 1)
		{
			this.SaludMaxima = 1;
		}
		// Golpe keeps the death sequence to a single run. Health is set to 0 here, so a hit from
		// 10 for 30 leaves 0.
		if (this.SaludActual < 1 && !this.Golpe)
		{
			this.Golpe = true;
			this.SaludActual = 0;
			base.StartCoroutine(this.MoverTexto());
			Camera.mainCamera.GetComponent<AudioSource>().Pause();
			this.ScriptBoss = base.GetComponent<BossWorld3>();
			this.ScriptBoss.SpriteBoss.CrossFade("Die");
			this.ScriptBoss.CancelarDisparo();
			// The player controller is stored here because Update reads it once Muerte is set, 1.8
			// s later.
			this.ScriptControlDot = this.Dot.GetComponent<ControlDotIphone>();
			GameObject[] enemigos = GameObject.FindGameObjectsWithTag("Enemigo");
			GameObject[] meteoritos = GameObject.FindGameObjectsWithTag("Meteorito");
			GameObject[] stardust = GameObject.FindGameObjectsWithTag("Stardust");
			for (int i = 0; i < enemigos.Length; i++)
			{
				// Each tagged enemy or meteorite with a ManejadorSaludEnemigoIphone takes 200
				// damage. The others are skipped.
				ManejadorSaludEnemigoIphone saludEnemigo = enemigos[i].GetComponent<ManejadorSaludEnemigoIphone>();
				if (saludEnemigo)
				{
					saludEnemigo.DecrementaSalud(200, true);
				}
			}
			for (int j = 0; j < meteoritos.Length; j++)
			{
				ManejadorSaludEnemigoIphone saludMeteorito = meteoritos[j].GetComponent<ManejadorSaludEnemigoIphone>();
				if (saludMeteorito)
				{
					saludMeteorito.DecrementaSalud(200, true);
				}
			}
			for (int k = 0; k < stardust.Length; k++)
			{
				UnityEngine.Object.DestroyObject(stardust[k]);
			}
			this.Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil = false;
			AudioSource.PlayClipAtPoint(this.SonidoExplosionBoss, this.MyTransform.position);
			GameObject.Find("Crono").GetComponent<Cronometro>().CancelarCuentaAtras();
			base.StartCoroutine(this.PrepararMuerte());
		}
	}
	
	private IEnumerator MoverTexto()
	{
		if (!this.Activo)
		{
			this.Activo = true;
			this.ScriptScore.AcumularScore(5000, this.MyTransform.position);
			yield return new WaitForSeconds(1f);
			yield break;
		}
		yield break;
	}
	
	private IEnumerator PrepararMuerte()
	{
		// The 1.8 s delay gives the Die animation time to play before the player is slowed.
		yield return new WaitForSeconds(1.8f);
		this.Muerte = true;
		yield break;
	}
	
	private void Update()
	{
		if (this.Muerte)
		{
			// tparam grows by 0.5 per second, so the slowdown takes about 2 s. The Lerp works on
			// the current speed with a growing t, so the speed falls faster each frame. For
			// example, at tparam 0.5 a speed of 10 becomes 5 in that frame, and it reaches 0 when
			// tparam hits 1.
			this.tparam += Time.deltaTime * 0.5f;
			this.ScriptControlDot.Velocidad = Mathf.Lerp(this.ScriptControlDot.Velocidad, 0f, this.tparam);
			if (this.tparam >= 1f)
			{
				// Muerte is cleared first so the end-of-scene steps run only once.
				this.Muerte = false;
				ControlDotIphone controlDot = this.Dot.GetComponent<ControlDotIphone>();
				controlDot.ActivarBurbuja(true);
				controlDot.MoverDireccion = Vector3.zero;
				this.ScriptSuelo.FinEscena = true;
				this.DestruirBoss();
			}
		}
	}
	
	private void DestruirBoss()
	{
		this.Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil = true;
		// The end bubble appears 15 units to the left of the boss, on y = 0, and the boss is
		// removed 0.3 s later.
		UnityEngine.Object.Instantiate(this.Burbuja, new Vector2(this.MyTransform.position.x - 15f, 0f), Camera.mainCamera.transform.rotation);
		UnityEngine.Object.DestroyObject(base.gameObject, 0.3f);
	}
	
}
