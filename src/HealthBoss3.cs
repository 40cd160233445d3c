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
		this.SaludActual -= QuitarSalud;
		if (this.SaludActual > this.SaludMaxima)
		{
			this.SaludActual = this.SaludMaxima;
		}
		if (this.SaludMaxima < 1)
		{
			this.SaludMaxima = 1;
		}
		// Golpe keeps the death sequence single even if hits continue.
		if (this.SaludActual < 1 && !this.Golpe)
		{
			this.Golpe = true;
			this.SaludActual = 0;
			base.StartCoroutine(this.MoverTexto());
			AudioSource audioSource = Camera.mainCamera.GetComponent<AudioSource>();
			audioSource.Pause();
			this.ScriptBoss = base.GetComponent<BossWorld3>();
			this.ScriptBoss.SpriteBoss.CrossFade("Die");
			this.ScriptBoss.CancelarDisparo();
			// Cached here because Update uses it once Muerte becomes true.
			this.ScriptControlDot = this.Dot.GetComponent<ControlDotIphone>();
			GameObject[] array = GameObject.FindGameObjectsWithTag("Enemigo");
			GameObject[] array2 = GameObject.FindGameObjectsWithTag("Meteorito");
			GameObject[] array3 = GameObject.FindGameObjectsWithTag("Stardust");
			for (int i = 0; i < array.Length; i++)
			{
				ManejadorSaludEnemigoIphone component = array[i].GetComponent<ManejadorSaludEnemigoIphone>();
				if (component)
				{
					component.DecrementaSalud(200, true);
				}
			}
			for (int j = 0; j < array2.Length; j++)
			{
				ManejadorSaludEnemigoIphone component2 = array2[j].GetComponent<ManejadorSaludEnemigoIphone>();
				if (component2)
				{
					component2.DecrementaSalud(200, true);
				}
			}
			for (int k = 0; k < array3.Length; k++)
			{
				UnityEngine.Object.DestroyObject(array3[k]);
			}
			DisparoSelectivoIphone component3 = this.Dot.GetComponent<DisparoSelectivoIphone>();
			component3.ActivarTactil = false;
			AudioSource.PlayClipAtPoint(this.SonidoExplosionBoss, this.MyTransform.position);
			Cronometro component4 = GameObject.Find("Crono").GetComponent<Cronometro>();
			component4.CancelarCuentaAtras();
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
	
	/// <summary>
	/// Waits 1.8 s after death before starting the slowdown in Update.
	/// </summary>
	private IEnumerator PrepararMuerte()
	{
		yield return new WaitForSeconds(1.8f);
		this.Muerte = true;
		yield break;
	}
	
	private void Update()
	{
		if (this.Muerte)
		{
			// tparam reaches 1 after 2 s of scaled time; lerping from the current value each frame
			// brakes the player faster than linear.
			this.tparam += Time.deltaTime * 0.5f;
			this.ScriptControlDot.Velocidad = Mathf.Lerp(this.ScriptControlDot.Velocidad, 0f, this.tparam);
			// Runs once: Muerte is cleared before the scene end steps.
			if (this.tparam >= 1f)
			{
				this.Muerte = false;
				ControlDotIphone component = this.Dot.GetComponent<ControlDotIphone>();
				component.ActivarBurbuja(true);
				component.MoverDireccion = Vector3.zero;
				this.ScriptSuelo.FinEscena = true;
				this.DestruirBoss();
			}
		}
	}
	
	private void DestruirBoss()
	{
		DisparoSelectivoIphone component = this.Dot.GetComponent<DisparoSelectivoIphone>();
		component.ActivarTactil = true;
		// The bubble appears 15 units behind the boss, on y = 0.
		UnityEngine.Object.Instantiate(this.Burbuja, new Vector2(this.MyTransform.position.x - 15f, 0f), Camera.mainCamera.transform.rotation);
		UnityEngine.Object.DestroyObject(base.gameObject, 0.3f);
	}
	
}
