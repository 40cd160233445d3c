/*
 * Tracks health for a boss driven by BossWorld2. Each hit plays an impact sound and lowers
 * SaludActual, a health of exactly 490 can switch behaviour once, and reaching zero runs the death
 * sequence once. The death sequence pauses the music, cancels boss shooting, damages tagged
 * enemies and meteorites, removes stardust and the laser, blocks touch shooting, stops the
 * countdown and adds 5000 score. The boss then follows WaypointBoss through iTween, and the
 * tween's oncomplete callback calls DestruirBoss to free the player and spawn the end bubble.
 * Meanwhile, Resplandor turns on the light after 2.5 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthBoss2 : MonoBehaviour
{
	public int SaludMaxima = 300;
	
	public int SaludActual = 300;
	
	public GameObject Explosion;
	
	private BossWorld2 ScriptBoss;
	
	public AudioClip SonidoExplosionBoss;
	
	private GameObject BotonMainMenu;
	
	private GameObject BotonRestart;
	
	private Camera CamaraMenuPausa;
	
	public float TiempoPath;
	
	public GameObject Burbuja;
	
	public GameObject PrefabFinEscena;
	
	public GameObject LuzAmarilla;
	
	private Transform MyTransform;
	
	private GameObject Dot;
	
	private bool ComportamientoActivo;
	
	private int ContadorSalud;
	
	public Transform[] WaypointBoss;
	
	public AudioClip ImpactoBoss;
	
	private ControlDotIphone ScriptControlDot;
	
	public GameObject Laser;
	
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
		// Matches only when health after the hit is exactly 490, for example 500 minus 10.
		// CambiarComportamiento is called only if the boss is in behaviour 1, and the flag is set
		// in both cases.
		if (this.SaludActual == 490 && !this.ComportamientoActivo)
		{
			this.ScriptBoss = base.gameObject.GetComponent<BossWorld2>();
			if (this.ScriptBoss.Comportamiento == 1)
			{
				this.ScriptBoss.CambiarComportamiento();
			}
			this.ComportamientoActivo = true;
		}
		// Golpe keeps the death sequence to a single run even if more hits arrive before the boss
		// is destroyed.
		if (this.SaludActual < 1 && !this.Golpe)
		{
			this.Golpe = true;
			// Health is held at zero after a killing hit. For example, 15 health hit for 40 gives
			// 0.
			this.SaludActual = 0;
			base.StartCoroutine(this.MoverTexto());
			Camera.mainCamera.GetComponent<AudioSource>().Pause();
			this.ScriptBoss = base.GetComponent<BossWorld2>();
			this.ScriptBoss.SpriteBoss.CrossFade("die");
			this.ScriptBoss.CancelarDisparo();
			GameObject[] enemigos = GameObject.FindGameObjectsWithTag("Enemigo");
			GameObject[] meteoritos = GameObject.FindGameObjectsWithTag("Meteorito");
			GameObject[] stardust = GameObject.FindGameObjectsWithTag("Stardust");
			for (int i = 0; i < enemigos.Length; i++)
			{
				// Enemies and meteorites each take 200 damage, but only if they have a
				// ManejadorSaludEnemigoIphone. The others are left in place.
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
			UnityEngine.Object.DestroyObject(this.Laser);
			this.Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil = false;
			AudioSource.PlayClipAtPoint(this.SonidoExplosionBoss, this.MyTransform.position);
			GameObject.Find("Crono").GetComponent<Cronometro>().CancelarCuentaAtras();
			// The iTween hash first moves the boss to the path start (movetopath), then follows
			// WaypointBoss over TiempoPath seconds with an ease-out sine curve. When the tween
			// ends it calls DestruirBoss on this object.
			object[] args = new object[]
			{
				"path",
				this.WaypointBoss,
				"movetopath",
				true,
				"time",
				this.TiempoPath,
				"easetype",
				"easeoutsine",
				"oncomplete",
				"DestruirBoss"
			};
			iTween.MoveTo(base.gameObject, iTween.Hash(args));
			base.StartCoroutine(this.Resplandor());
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
	
	private IEnumerator Resplandor()
	{
		yield return new WaitForSeconds(2.5f);
		// SetActiveRecursively turns on the light object and all its children.
		this.LuzAmarilla.SetActiveRecursively(true);
		yield break;
	}
	
	/// <summary>
	/// Reached only through the tween's oncomplete, so it runs after the path is finished.
	/// </summary>
	private void DestruirBoss()
	{
		DisparoSelectivoIphone disparo = this.Dot.GetComponent<DisparoSelectivoIphone>();
		ControlDotIphone controlDot = this.Dot.GetComponent<ControlDotIphone>();
		disparo.ActivarTactil = true;
		controlDot.Velocidad = 0f;
		controlDot.MoverDireccion = Vector3.zero;
		controlDot.ActivarBurbuja(true);
		this.ScriptSuelo.FinEscena = true;
		// The end bubble appears 15 units to the right of the boss, on y = 0.
		UnityEngine.Object.Instantiate(this.Burbuja, new Vector2(this.MyTransform.position.x + 15f, 0f), Camera.mainCamera.transform.rotation);
		UnityEngine.Object.DestroyObject(base.gameObject, 0.3f);
	}
	
}
