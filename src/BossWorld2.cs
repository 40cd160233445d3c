/*
 * Drives a boss fight. A one-second delay after the boss first becomes visible starts a
 * half-second zigzag timer and a repeating spit, fly and projectile attack. Update moves the boss
 * left at AuxSpeed, adding a vertical speed from a cyclic table on alternate legs. In behaviour 1
 * it counts hits, and at 25 it raises a fading shield, hides during a storm and resumes
 * afterwards. CambiarComportamiento breaks the shell and swaps the spit attack for a repeating
 * laser.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class BossWorld2 : MonoBehaviour {

	private float push;
	public float height = 6f;
	/// <summary>
	/// Copied into AuxSpeed in Delay. Movement reads only AuxSpeed, so changing this after setup
	/// has no effect on motion.
	/// </summary>
	public float speed = -15f;
	public float AuxSpeed;
	Vector3 direction;
	Transform MyTransform;
	Transform PosicionDot;
	public GameObject Dot;
	/// <summary>
	/// True while moving straight. CambiarSentido flips it every half second.
	/// </summary>
	bool Recto = true;
	bool IsShield;
	/// <summary>
	/// Written by Update to record which branch ran last. CambiarSentido reads it so that straight
	/// and sloped legs alternate.
	/// </summary>
	bool CambiarRecto;
	public Transform PuntoDisparoCanyon;
	public tk2dSprite Esfera;

	public AudioClip ClipDisparoBala;

	float ValorY;
	int Indice;
	
	public SmoothMoves.BoneAnimation SpriteBoss;
	public GameObject MosquisBoss;
	public GameObject MosquitosBoss;
	HealthBarBoss ScriptHealthBoss;
	public GameObject ObjetoHealthBar;
	/// <summary>
	/// Hits taken in the current phase. Reaching 25 in behaviour 1 triggers the shield and storm.
	/// </summary>
	int ContadorToques; 
	ControlDotIphone ScriptControlDot;
	public Tormenta ScriptTormenta;
	public GameObject Caparazon;
	public GameObject Laser;
	public GameObject[] GrupoMeteorito;
	int IndiceMeteorito;
	/// <summary>
	/// 1 is the spit phase; 2 is the laser phase that follows the shell break.
	/// </summary>
	public int Comportamiento = 1;
	/// <summary>
	/// Starts true, so hits and spit attacks are ignored until Delay clears it.
	/// </summary>
	bool Hide = true;
	/// <summary>
	/// Set once the shell is broken. It blocks every step of the spit sequence.
	/// </summary>
	bool Brain;
	public bool Lock;

	public AudioClip ClipCargaLaser;
	public AudioClip ClipDisparoLaser;
	public AudioClip ClipEscupitajo;
	public AudioClip ClipMosca;
	public AudioClip EsconderBoss;
	public AudioClip RomperCaparazon;
	bool Cancelar;
	/// <summary>
	/// Vertical speeds used in turn, one per sloped leg.
	/// </summary>
	float[] ValoresBlanco = new float[10] {-7f,
   										   6f,
   										   -5f, 
										   7f,
										   8f,
										   -8f,
										   6f,
										   -8f,
										   8f,
										   -7f
   };
	public GameObject Proyectil;
	public float proyectilevelocity = 10;
	public AudioClip ShieldDurante;
	/// <summary>
	/// Shield fade progress, from 0 to 1.
	/// </summary>
	float tparam;
	AudioSource AudioJuego;
	float Alpha;
	public GameObject Crono;
	ScoreAcumuladoScript ScriptScore;
	public CambiarAlphaDiamante ScriptAlphaCabezaLaser;

	void Awake()
	{
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		MyTransform = transform;
	}

	void DispararMosca()
	{
		if(Brain == false && Hide == false && Lock == false)
		{
			SpriteBoss.CrossFade("spit");
			StartCoroutine(AnimacionInicial());
		}
	}

	IEnumerator AnimacionInicial()
	{
		// Recomputed before each shot, so this first value is replaced before use.
		Vector3 shootdirection = MyTransform.position - PosicionDot.transform.position;
		yield return new WaitForSeconds(0.35f);

		// Hide, Brain and Lock are rechecked before each step, so a phase change mid-sequence
		// skips the remaining steps.
		if(Hide == false && Brain == false)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		if(Hide == false && Brain == false && Lock == false)
		{
			AudioSource.PlayClipAtPoint(ClipEscupitajo, MyTransform.position);
			Instantiate(MosquisBoss, new Vector2(MyTransform.position.x,MyTransform.position.y - 3),Camera.mainCamera.transform.rotation);
			yield return new WaitForSeconds(1.2f);
		}

		if(Hide == false && Brain == false && Lock == false)
		{
			AudioSource.PlayClipAtPoint(ClipMosca, MyTransform.position);
			Instantiate(MosquitosBoss, new Vector2(MyTransform.position.x,MyTransform.position.y - 4), Camera.mainCamera.transform.rotation);
			yield return new WaitForSeconds(1.5f);
			SpriteBoss.Play("stand");
		}

		if(Hide == false && Brain == false && Lock == false)
		{
			shootdirection = MyTransform.position - PosicionDot.transform.position;
			GameObject ProyectilInstanciado = Instantiate(Proyectil,PuntoDisparoCanyon.position ,Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			// x is a fixed leftward speed; y is the dot's height minus the boss's. For example,
			// boss at y 2 and dot at y -1 give shootdirection.y 3 and vy -3, aiming at the dot's
			// height.
			ProyectilInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity,(0 - shootdirection.y));
			DestroyObject(ProyectilInstanciado,2f);
			yield return new WaitForSeconds(0.5f);
		}

		if(Hide == false && Brain == false && Lock == false)
		{
			shootdirection = MyTransform.position - PosicionDot.transform.position;
			GameObject ProyectilInstanciado = Instantiate(Proyectil,PuntoDisparoCanyon.position ,Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity,(0 - shootdirection.y));
			DestroyObject(ProyectilInstanciado,2f);
			yield return new WaitForSeconds(0.5f);
		}

		if(Hide == false && Brain == false && Lock == false)
		{
			shootdirection = MyTransform.position - PosicionDot.transform.position;
			GameObject ProyectilInstanciado = Instantiate(Proyectil,PuntoDisparoCanyon.position ,Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity,(0 - shootdirection.y));
			DestroyObject(ProyectilInstanciado,2f);
			yield return new WaitForSeconds(0.45f);
		}
	}
	
	void Update () 
	{

		if(Lock == false)
		{
			if(IsShield)
			{
				// At 0.4 per second, the sound volume and sphere alpha fade in over 2.5 s.
				tparam += Time.deltaTime* 0.4f;
				AudioJuego.volume = Mathf.Lerp(0f,1f,tparam);
				Alpha = Mathf.Lerp(0f,1f,tparam);
				Esfera.color = new Color(1f,1f,1f,Alpha);

				// Once the fade finishes, the alpha stays at 1 until the sphere is deactivated.
				if(tparam >= 1f)
				{
					IsShield = false;
					tparam = 0f;	
				}
			}

			if(Comportamiento == 1)
			{
				Comportamiento1();
			}
		}

		if(Recto)
		{
			// With AuxSpeed -15, (-1,0) times 15 moves the boss left 15 units per second.
			MyTransform.Translate(new Vector2(-1,0) * -AuxSpeed * Time.deltaTime);
			CambiarRecto = true;
		}
		else
		{
			// With AuxSpeed -15 and ValorY 6, the boss moves (-15, 6) units per second.
			MyTransform.Translate(new Vector2(-1 * -AuxSpeed,ValorY) * Time.deltaTime);
			CambiarRecto = false;
		}
	}

	IEnumerator ProtegerEscudo()
	{
		// The shield stays visible for 14 s.
		Esfera.gameObject.active = true;
		StartCoroutine(MoverTexto());
		Esfera.color = new Color(1f,1f,1f,0f);
		
		AudioJuego.clip = ShieldDurante;
		AudioJuego.loop = true;
		IsShield = true;
		tparam = 0f;
		
		// Avoids restarting the clip if it is already playing.
		if(!AudioJuego.isPlaying)
			AudioJuego.Play();

		yield return new WaitForSeconds(14f);
		AudioJuego.Stop();
		Esfera.gameObject.active = false;
	}

	void CambiarSentido()
	{
		// A straight frame sets CambiarRecto, so the next call picks a slope, and the one after
		// returns to straight. While Lock is set, the boss only goes straight.
		if(CambiarRecto && Lock == false)
		{	
			Recto = false;
			ValorY = ValoresBlanco[Indice];
			Indice++;

			// Wraps to 0, so after index 9 (value -7) the table repeats from -7.
			if(Indice == 10)
			{
				Indice = 0; 
			}
		}
		else
		{
			Recto = true;
		}
	}

	IEnumerator MoverTexto()
	{
		// Awards 1500 score, shown at the boss position.
		ScriptScore.AcumularScore(1500, transform.position);
		yield return new WaitForSeconds(1f);
	}

	void Comportamiento1()
	{
		// OnTriggerEnter stops counting at 25 in behaviour 1, so this fires once per cycle.
		if(ContadorToques >= 25)
		{
			CancelInvoke("DispararMosca");
			ContadorToques = 0;
			Hide = true;
			StartCoroutine(ProtegerEscudo());
			SpriteBoss.CrossFade("stand");
			// The "this." prefix picks the coroutine rather than the Tormenta type.
			StartCoroutine(this.Tormenta());
		}
	}

	public void CambiarComportamiento()
	{
		// Hits are ignored until WaitBreak clears Hide 1.4 s later.
		Hide = true;
		ContadorToques = 0; 
		CancelInvoke("DispararMosca");
		Comportamiento = 2;
		SpriteBoss.CrossFade("break");
		AudioSource.PlayClipAtPoint(RomperCaparazon, MyTransform.position);
		StartCoroutine(WaitBreak());
	}

	void DispararLaser()
	{
		if(Lock == false)
		{
			SpriteBoss.CrossFade("preattack_brain");
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			StartCoroutine(DelayLaser());
		}
	}

	IEnumerator DelayLaser()
	{
		// The head diamond is shown for the whole charge and attack, then cancelled.
		ScriptAlphaCabezaLaser.ActivarDiamante();
		yield return new WaitForSeconds(2.1f);
		SpriteBoss.CrossFade("attack_brain");

		// After CancelarDisparo, the attack animation still plays but no laser appears.
		if(Cancelar == false)
		{
			AudioSource.PlayClipAtPoint(ClipDisparoLaser, MyTransform.position);
			Laser.SetActiveRecursively(true);
		}
		
		yield return new WaitForSeconds(1.7f);

		ScriptAlphaCabezaLaser.CancelarDiamante();

		SpriteBoss.CrossFade("standbrain");
		
		// Unity's bool check skips this if the laser object has been destroyed.
		if(Laser)
		{
			Laser.SetActiveRecursively(false);
		}
	
	}

	IEnumerator WaitBreak()
	{
		yield return new WaitForSeconds(1.4f);
		// Each shell bone and the spike flash before the shell object is destroyed.
		SpriteBoss.FlashBoneColor("caparazon01", Color.white, 12, new Color(1,1,1,0), 1f, 0.2f, 1, false);
		SpriteBoss.FlashBoneColor("caparazon02", Color.white, 12, new Color(1,1,1,0), 1f, 0.2f, 1, false);
		SpriteBoss.FlashBoneColor("caparazon03", Color.white, 12, new Color(1,1,1,0), 1f, 0.2f, 1, false);
		SpriteBoss.FlashBoneColor("caparazon04", Color.white, 12, new Color(1,1,1,0), 1f, 0.2f, 1, false);
		SpriteBoss.FlashBoneColor("caparazon05", Color.white, 12, new Color(1,1,1,0), 1f, 0.2f, 1, false);
		SpriteBoss.FlashBoneColor("pincho", Color.white, 12, new Color(1,1,1,0), 1f, 0.2f, 1, false);

		DestroyObject(Caparazon);

		Hide = false;
		Brain = true;
		SpriteBoss.CrossFade("standbrain");
		// A laser every 4 s, the first after 2 s.
		InvokeRepeating("DispararLaser", 2f, 4f);
	}

	IEnumerator Tormenta()
	{
		if(Lock == false)
		{
			yield return new WaitForSeconds(0.2f);
			SpriteBoss.CrossFade("hide");
			AudioSource.PlayClipAtPoint(EsconderBoss, MyTransform.position);
			yield return new WaitForSeconds(1.2f);
			ScriptControlDot = Dot.GetComponent<ControlDotIphone>();
			ScriptTormenta.ActivarTormenta(ScriptControlDot);
			// Each storm spawns the next meteor group in the array, 20 units left of the boss.
			Instantiate(GrupoMeteorito[IndiceMeteorito], new Vector3(MyTransform.position.x - 20,0,0) ,Camera.mainCamera.transform.rotation);
			IndiceMeteorito ++;
			yield return new WaitForSeconds(0.2f);
			SpriteBoss.CrossFade("hide_fly");
			// The boss stays hidden about 13.4 s (0.2 + 1.2 + 0.2 + 11.8), close to the 14 s
			// shield.
			yield return new WaitForSeconds(11.8f);
			SpriteBoss.CrossFade("show");
			yield return new WaitForSeconds(0.7f);
			SpriteBoss.CrossFade("stand");

			// The spit attack resumes only if the shell has not been broken meanwhile.
			if(Brain == false && Lock == false)
			{
				yield return new WaitForSeconds(1f);
				InvokeRepeating("DispararMosca", 2f, 6.8f);
			}

			// Hits count again from here.
			Hide = false;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "ArmaDot" && Hide == false)
		{
			// && binds tighter than ||, so this reads (behaviour 1 and under 25 hits) or behaviour
			// 2.
			if(Comportamiento == 1 && ContadorToques < 25 || Comportamiento == 2)
			{
				ScriptHealthBoss.ChangeHealthBoss();	
				SpriteBoss.FlashBoneColor("body", Color.white, 12, Color.red, 1f, 0.2f, 1, true);
				((HealthBoss2)this.GetComponent("HealthBoss2")).ControlarSaludBoss(10);
				ContadorToques ++;
			}
		}
	}

	void OnBecameVisible()
	{
		// The fight is set up on the first sight only; a later one just turns Update back on.
		if(AudioJuego)
		{
			enabled = true;
			return;
		}
		// The shield sphere stays hidden until the first shield.
		Esfera.gameObject.active = false;
		AudioJuego = (AudioSource)this.GetComponent("AudioSource");
		StartCoroutine(Delay());
	}

	/// <summary>
	/// Stops future lasers. A charge already under way still runs, but DelayLaser skips firing.
	/// </summary>
	public void CancelarDisparo()
	{
		Cancelar = true;
		CancelInvoke("DispararLaser");
	}

	/// <summary>
	/// PosicionDot and ScriptHealthBoss are set only here, one second after the boss first
	/// appears; code that uses them before this runs has nothing to work with.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(1f);
		enabled = true; 
		Hide = false;
		// Assigned again here as well as in Awake.
		MyTransform = transform;
		AuxSpeed = speed; 
		Crono.active = true;
		ObjetoHealthBar.SetActiveRecursively(true);
		ScriptHealthBoss = (HealthBarBoss)ObjetoHealthBar.GetComponent("HealthBarBoss");
		PosicionDot = (Transform)Dot.GetComponent("Transform");
		// Zigzag legs last half a second each.
		InvokeRepeating("CambiarSentido", 0.5f, 0.5f);
		InvokeRepeating("DispararMosca", 2f, 6.8f);
	}

	void OnBecameInvisible()
	{
		// Disabling stops only Update, so the boss halts off screen. Invoked timers and running
		// coroutines continue.
		enabled = false;
	}
}	
