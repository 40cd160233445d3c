/*
 * Drives a boss enemy that drifts on a sine wave and repeatedly fades out, jumps to a random
 * height, fades back in and fires volleys aimed at the Dot's height. OnBecameVisible starts Delay,
 * which begins the repeating Movimiento cycle; each Movimiento runs the Desaparicion coroutine.
 * OnTriggerEnter counts ArmaDot hits, and at the threshold it stops the cycle, raises a shield and
 * runs the DispararBlanco variant chosen by Comportamiento. That variant then restarts a cycle and
 * advances Comportamiento. Update animates every fade from the shared tparam and flags that the
 * coroutines set, and Hide and DisparoCancelado decide whether hits count and shots fire.
 */
using UnityEngine;
using System.Collections;

public class BossWorld4 : MonoBehaviour {
	
	/// <summary>
	/// Vertical speed for this frame, recomputed in Update from the sine term and then scaled by
	/// Time.deltaTime in Translate.
	/// </summary>
	private float push;
	public float AuxSpeed;
	private Transform MyTransform;
	public float height = 6.0f;
	public float speed = -15.0f;
	public float proyectilevelocity = 10.0f;
	/// <summary>
	/// Scales level time inside the sine, so it sets the wave frequency together with AuxSpeed.
	/// </summary>
	private float VariableTiming = 0.15f;
	private Transform PosicionDot;
	public GameObject Blanco;
	public GameObject Dot;
	private bool CambiarRecto;
	public GameObject[] GrupoRayo;
	private float ValorY;
	public Transform PuntoDisparoCanyon;
	private tk2dSprite SpriteBoss;
	/// <summary>
	/// Phase added to the scaled time inside the sine; stays 0 until Delay assigns it.
	/// </summary>
	private float timingOffset;
	public GameObject Canyon;
	public GameObject Proyectil;
	public GameObject ProyectilPequenyo;
	private HealthBarBoss ScriptHealthBoss;
	public GameObject ObjetoHealthBar;
	/// <summary>
	/// ArmaDot hits since the last shield phase; OnTriggerEnter resets it to 0 when the threshold
	/// fires.
	/// </summary>
	private int ContadorToques;
	public tk2dSprite Esfera;
	/// <summary>
	/// When true, Desaparicion skips its shots and every DispararBlanco variant skips its whole
	/// spawn-and-reset body.
	/// </summary>
	public bool Lock;
	private HealthBoss4 ScriptEnemigo;
	private ControlDotIphone ScriptControlDot;
	public ParticleSystem Explosion;
	/// <summary>
	/// Picks which DispararBlanco variant the next shield phase runs (1 to 4); variants 1 to 3
	/// increment it, and CancelarDisparo forces it to 4.
	/// </summary>
	public int Comportamiento;
	private bool Brain;
	private bool Restar;
	/// <summary>
	/// Y rows for Blanco spawns; each variant visits indices 0 to 3 in its own order.
	/// </summary>
	private float[] ValoresBlanco = {12, 5.5f, -1, -7.5f};
	public GameObject Laser;
	private bool DisparoLaser;
	public AudioClip ClipCargaLaser;
	public AudioClip ClipExplosion;
	private Color ColorInicial = Color.white;
	private bool Enabled;
	/// <summary>
	/// While true, ArmaDot triggers are ignored. It starts true so hits before Delay finishes do
	/// not count.
	/// </summary>
	private bool Hide = true;
	/// <summary>
	/// While true, pending volleys are skipped and Hide is not cleared after a teleport; set by the
	/// shield phase and by CancelarDisparo.
	/// </summary>
	private bool DisparoCancelado;
	public AudioClip ClipDisparoBala;
	public AudioClip ClipCuentaAtrasBlanco;
	private float tparam;
	private float AlphaEscudo;
	private bool IsInvisible;
	private bool IsVisible;
	/// <summary>
	/// Teleport heights. Random.Range(0, 4) on ints excludes 4, so any of the four entries can be
	/// picked.
	/// </summary>
	private int[] PosYBoss = {-6, 4, -1, 9};
	/// <summary>
	/// Current fade alpha. The hit flash and ColorEnemy reuse it so they keep whatever transparency
	/// the fade has reached.
	/// </summary>
	private float Alpha = 1;
	private Vector3 TamanyoInicial;
	/// <summary>
	/// While true, Update still advances Alpha but does not write the sprite color, so the red hit
	/// flash stays on screen.
	/// </summary>
	private bool DisparoColor;
	private bool IsShield;
	public AudioClip ShieldDurante;
	private float tparamEscudo;
	private AudioSource AudioJuego;
	public GameObject Crono;
	private ScoreAcumuladoScript ScriptScore;
	/// <summary>
	/// Set after DispararBlanco4 finishes; it lowers the shield threshold from 25 hits to 24.
	/// </summary>
	private bool UltimoComportamiento;
	/// <summary>
	/// Public flag that is true while a Blanco sequence is spawning and detonating.
	/// </summary>
	public bool BlancoInstanciado;

	void Awake() {
		// The score object is looked up by name once at load; MoverTexto depends on it.
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();

	}

	/// <summary>
	/// All setup happens on first visibility rather than in Start, once (AudioJuego not fetched
	/// yet); a later sight only turns Update back on.
	/// </summary>
	void OnBecameVisible() {
		this.enabled = true;
		if(AudioJuego) {
			return;
		}
		TamanyoInicial = transform.localScale;
		SpriteBoss = GetComponent<tk2dSprite>();
		GetComponent<tk2dSpriteAnimator>().Play();
		// The shield sphere stays hidden until ProtegerEscudo shows it.
		Esfera.gameObject.active = false;
		AudioJuego = GetComponent<AudioSource>();
		// Remembered so ColorEnemy can restore the tint after a red hit flash.
		ColorInicial = SpriteBoss.color;
		MyTransform = transform;
		ScriptEnemigo = GetComponent<HealthBoss4>();
		// Resets the phase counter so the first shield phase runs DispararBlanco.
		Comportamiento = 1;
		StartCoroutine(Delay());
	}

	private IEnumerator Delay() {
		// Update does nothing until this wait ends and Enabled is set below.
		yield return new WaitForSeconds(0.7f);

		Enabled = true;
		// Sine speed and drift both come from AuxSpeed. With speed -15 and VariableTiming 0.15,
		// the angle changes at 2.25 rad/s (about 2.8 s per wave), and Translate moves 15 units/s
		// along local +x.
		AuxSpeed = speed;
		timingOffset = 314.15927f;
		Crono.active = true;
		ObjetoHealthBar.SetActiveRecursively(true);
		ScriptHealthBoss = ObjetoHealthBar.GetComponent<HealthBarBoss>();
		PosicionDot = Dot.GetComponent<Transform>();
		Hide = false;
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossCamina");
		tparam = 0;
		// First cycle after 1 s, then every 5.8 s; one Desaparicion lasts 5 s (1+1+1+4×0.5), so
		// cycles do not overlap.
		InvokeRepeating("Movimiento", 1, 5.8f);
	}

	void OnBecameInvisible() {
	// Only Update stops here; coroutines already started keep running while the boss is off
	// screen.
	this.enabled = false;
	}

	void Movimiento() {
		StartCoroutine(Desaparicion());
	}

	private IEnumerator Desaparicion() {
		// Update fades the sprite from 1 to 0 over one second using tparam.
		IsInvisible = true;
		tparam = 0;
		yield return new WaitForSeconds(1);
		// Hits stop counting while the boss is faded out.
		Hide = true;
		tparam = 0;
		IsInvisible = false;
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossCamina");
		yield return new WaitForSeconds(1);
		// A shield phase started during this cycle keeps Hide true, so the boss stays immune.
		if(!DisparoCancelado) {
			Hide = false;
		}
		// Jumps to a random height and keeps X. The two-argument Vector3 sets Z to 0.
		MyTransform.position = new Vector3(MyTransform.position.x, PosYBoss[Random.Range(0, 4)]);
		// Update fades the sprite back from 0 to 1 over one second, restarting from tparam = 0.
		IsVisible = true;
		tparam = 0;
		yield return new WaitForSeconds(1);
		IsVisible = false;
		// The negated Y difference aims each shot at the Dot's height. Example: boss at y 9 and
		// Dot at y 1 gives velocity (-10, -8) with the default proyectilevelocity.
		Vector3 shootdirection = MyTransform.position-PosicionDot.transform.position;
		if(!DisparoCancelado && !Lock) {
			GameObject ProyectilInstanciado1 = Instantiate(Proyectil, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
		}
		yield return new WaitForSeconds(0.5f);
		if(!DisparoCancelado && !Lock) {
			// Recomputed before each later shot so the aim follows the Dot as it moves during the
			// 0.5 s gaps.
			shootdirection = MyTransform.position-PosicionDot.transform.position;
			GameObject ProyectilInstanciado1 = Instantiate(Proyectil, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
		}
		yield return new WaitForSeconds(0.5f);
		if(!DisparoCancelado && !Lock) {
			shootdirection = MyTransform.position-PosicionDot.transform.position;
			GameObject ProyectilInstanciado1 = Instantiate(Proyectil, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
		}
		yield return new WaitForSeconds(0.5f);
		if(!DisparoCancelado && !Lock) {
			shootdirection = MyTransform.position-PosicionDot.transform.position;
			GameObject ProyectilInstanciado1 = Instantiate(Proyectil, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
		}
		yield return new WaitForSeconds(0.5f);
		if(!DisparoCancelado && !Lock) {
			shootdirection = MyTransform.position-PosicionDot.transform.position;
			GameObject ProyectilInstanciado1 = Instantiate(Proyectil, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
		}
	}

	void Update () {
		if(Enabled) {
			// Shield fade-in over 2.5 s (rate 0.4). Example: 1.25 s in, the sphere alpha and loop
			// volume are both 0.5. Volume is left at 1 when it ends.
			if(IsShield) {
				tparamEscudo += Time.deltaTime*0.4f;
				AudioJuego.volume = Mathf.Lerp(0, 1, tparamEscudo);
				AlphaEscudo = Mathf.Lerp(0, 1, tparamEscudo);
				Esfera.color = new Color(1, 1, 1, AlphaEscudo);
				if(tparamEscudo >= 1) {
					IsShield = false;
					tparamEscudo = 0;
				}
			}
			// Sine of scaled level time gives a vertical speed that swings between -height and
			// +height (±6 by default).
			push = Mathf.Sin((Time.timeSinceLevelLoad*VariableTiming+timingOffset)*AuxSpeed)*height;
			MyTransform.Translate(new Vector2(-AuxSpeed, push) * Time.deltaTime);

			if(IsInvisible) {
				tparam += Time.deltaTime;
				// Mathf.Lerp clamps its factor, so Alpha stays between 0 and 1 even when tparam
				// passes 1 in the last frame.
				Alpha = Mathf.Lerp (1, 0, tparam);
				// Skipped during a hit flash; ColorEnemy later applies the Alpha reached here.
				if(!DisparoColor) {
					SpriteBoss.color = new Color(1, 1, 1, Alpha);
				}
				if(tparam >= 1) {
					IsInvisible = false;
				}
			}

			if(IsVisible) {
				tparam += Time.deltaTime;
				Alpha = Mathf.Lerp (0, 1, tparam);
				if(!DisparoColor) {
					SpriteBoss.color = new Color(1, 1, 1, Alpha);
				}
				if(tparam >= 1) {
					IsVisible = false;
				}
			}
		}
	}

	private IEnumerator MoverTexto() {
		// Adds 1500 score at the boss position; ProtegerEscudo starts this once per shield phase.
		ScriptScore.AcumularScore(1500, transform.position);
		yield return new WaitForSeconds(1);
	}

	public void CancelarDisparo() {
		// Forces the next shield phase to run DispararBlanco4.
		Comportamiento = 4;
		DisparoCancelado = true;
		// Removes every object tagged ArmaEnemigo that currently exists, including shots already
		// fired.
		GameObject[] EliminarArmaEnemigo = GameObject.FindGameObjectsWithTag("ArmaEnemigo");
			for(int i=0; i<EliminarArmaEnemigo.Length; i++) {
				Destroy(EliminarArmaEnemigo[i]);
			}
		// Both repeating cycles are stopped. A Desaparicion or Desaparicion2 already running sees
		// DisparoCancelado and skips its remaining shots.
		CancelInvoke("Movimiento");
		CancelInvoke("Movimiento2");
	}

	void OnTriggerEnter (Collider other) {
		// Hits count only from ArmaDot and only while Hide is false.
		if(other.gameObject.tag == "ArmaDot" && !Hide) {
			// Red flash (221/255, about 0.87) that keeps the current fade alpha.
			Color ColorBlanco = new Color(221.0f/255.0f, 0, 0, Alpha);
			ScriptHealthBoss.ChangeHealthBoss();
			SpriteBoss.color = ColorBlanco;
			DisparoColor = true;
			StartCoroutine(ColorEnemy());
			ScriptEnemigo.ControlarSaludBoss(10);
			ContadorToques++;
			// && binds tighter than ||, so this fires on hit 25 normally, or on hit 24 once
			// UltimoComportamiento is set, and in both cases only when no shield phase is already
			// running.
			if(ContadorToques == 25 && !DisparoCancelado || ContadorToques == 24 && !DisparoCancelado && UltimoComportamiento) {
				StartCoroutine(ProtegerEscudo());
				DisparoCancelado = true;
				CancelInvoke("Movimiento");
				CancelInvoke("Movimiento2");
				// The counter restarts at 0, and Hide below blocks further hits until the chosen
				// variant resets it.
				ContadorToques = 0;
				Hide = true;
				// Only values 1 to 4 start a sequence. Any other value raises the shield but
				// starts no variant, so nothing restarts the cycles.
				if(Comportamiento == 1) {
					StartCoroutine(DispararBlanco());
				} else if(Comportamiento == 2) {
					StartCoroutine(DispararBlanco2());
				} else if(Comportamiento == 3) {
					StartCoroutine(DispararBlanco3());
				} else if(Comportamiento == 4) {
					StartCoroutine(DispararBlanco4());
				}
			} 
		} 
	}

	private IEnumerator ProtegerEscudo() {
		// The sphere starts fully transparent; Update fades it in once IsShield is set.
		Esfera.gameObject.active = true;
		StartCoroutine(MoverTexto());
		Esfera.color = new Color(1, 1, 1, 0);
		AudioJuego.clip = ShieldDurante;
		AudioJuego.loop = true;
		IsShield = true;
		tparamEscudo = 0;
		// Play is called only if the source is idle, so an already playing source is not restarted
		// from the start.
		if(!AudioJuego.isPlaying) {
			AudioJuego.Play();
		}
		// Seven seconds matches the full DispararBlanco timeline (2 + 3×1 + 4×0.5), so the shield
		// drops when the boss resumes.
		yield return new WaitForSeconds(7);
		AudioJuego.Stop();
		Esfera.gameObject.active = false;
	}

	private IEnumerator ColorEnemy() {
		// The red tint lasts 0.039 s, then the scale is tweened back to the size captured on first
		// visibility over 0.04 s.
		yield return new WaitForSeconds(0.039f);
		iTween.ScaleTo(gameObject, iTween.Hash("x", TamanyoInicial.x, "y", TamanyoInicial.y, "time", 0.040f, "easetype", "linear"));
		yield return new WaitForSeconds(0.04f);
		DisparoColor = false;
		// Restores the original RGB but uses the current Alpha, so a flash during a fade does not
		// make the boss reappear at full opacity.
		Color ColorInicialFinal = new Color (ColorInicial.r, ColorInicial.g, ColorInicial.b, Alpha);
		SpriteBoss.color = ColorInicialFinal;
	}

	private IEnumerator DispararBlanco() {
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		Hide = true;
		// Two-second attack wind-up before the first spawn. If Lock is set at that moment, none of
		// the reset runs, so DisparoCancelado and Hide stay true and no cycle restarts.
		yield return new WaitForSeconds(2);
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		if(!Lock) {
			BlancoInstanciado = true;
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			// Each Blanco uses the Dot's X at spawn time and a fixed row; rows go 12, 5.5, -1,
			// -7.5 at one-second steps.
			GameObject Blanco1 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[0]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco2 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[1]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco3 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[2]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco4 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[3]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			// Detonations follow spawn order 0.5 s apart. Each explosion reads the Dot's X again,
			// so it can sit at a different X from its Blanco if the Dot has moved.
			ParticleSystem Explosion1 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[0]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion1.gameObject, 2);
			// ActivarDanyo is called on each Blanco right after its explosion appears.
			ManejadorBlancoBoss4 ScriptBlanco1 = Blanco1.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco1.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion2 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[1]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion2.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco2 = Blanco2.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco2.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion3 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[2]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion3.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco3 = Blanco3.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco3.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion4 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[3]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion4.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco4 = Blanco4.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco4.ActivarDanyo();
			// The reset runs only after the fourth detonation: hits count again, the 5.8 s cycle
			// restarts after 0.5 s, and the next phase uses DispararBlanco2.
			DisparoCancelado = false;
			Hide = false;
			InvokeRepeating("Movimiento", 0.5f, 5.8f);
			Comportamiento++;
			BlancoInstanciado = false;
		}
	}

	private IEnumerator DispararBlanco2() {
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		Hide = true;
		yield return new WaitForSeconds(2);
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		if(!Lock) {
			BlancoInstanciado = true;
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			// Same timeline as DispararBlanco but the row order is -1, 12, -7.5, 5.5, and
			// detonations follow that order.
			GameObject Blanco1 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[2]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco2 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[0]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco3 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[3]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco4 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[1]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion1 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[2]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			ManejadorBlancoBoss4 ScriptBlanco1 = Blanco1.GetComponent<ManejadorBlancoBoss4>();
			Destroy(Explosion1.gameObject, 2);
			ScriptBlanco1.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion2 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[0]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion2.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco2 = Blanco2.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco2.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion3 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[3]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion3.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco3 = Blanco3.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco3.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion4 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[1]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion4.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco4 = Blanco4.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco4.ActivarDanyo();
			DisparoCancelado = false;
			Hide = false;
			InvokeRepeating("Movimiento", 0.5f, 5.8f);
			Comportamiento++;
			BlancoInstanciado = false;
		}
	}

	private IEnumerator DispararBlanco3() {
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		Hide = true;
		yield return new WaitForSeconds(2);
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		if(!Lock) {
			BlancoInstanciado = true;
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			// Rows go from the lowest upward: -7.5, -1, 5.5, 12.
			GameObject Blanco1 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[3]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco2 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[2]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco3 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[1]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			GameObject Blanco4 = Instantiate(Blanco, new Vector2(PosicionDot.position.x, ValoresBlanco[0]), Camera.mainCamera.transform.rotation) as GameObject;
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion1 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[3]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion1.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco1 = Blanco1.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco1.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion2 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[2]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion2.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco2 = Blanco2.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco2.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion3 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[1]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion3.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco3 = Blanco3.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco3.ActivarDanyo();
			yield return new WaitForSeconds(0.5f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			ParticleSystem Explosion4 = Instantiate(Explosion, new Vector2(PosicionDot.position.x, ValoresBlanco[0]), Camera.mainCamera.transform.rotation) as ParticleSystem;
			Destroy(Explosion4.gameObject, 2);
			ManejadorBlancoBoss4 ScriptBlanco4 = Blanco4.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco4.ActivarDanyo();
			DisparoCancelado = false;
			GetComponent<tk2dSpriteAnimator>().Play("ClipBossCamina");
			Hide = false;
			// From here on the boss uses the faster 5 s Movimiento2 cycle with triple shots, and
			// Comportamiento becomes 4.
			InvokeRepeating("Movimiento2", 0.5f, 5f);
			Comportamiento++;
			BlancoInstanciado = false;
		}
	}

	private IEnumerator DispararBlanco4() {
		Hide = true;
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		yield return new WaitForSeconds(2);
		GetComponent<tk2dSpriteAnimator>().Play("ClipBossAtaque");
		if(!Lock) {
			BlancoInstanciado = true;
			AudioSource.PlayClipAtPoint(ClipCargaLaser, MyTransform.position);
			// A single Blanco at the Dot's full position instead of four rows;
			// ActivarUltimoComportamiento is called on it at once.
			GameObject Blanco1 = Instantiate(Blanco, PosicionDot.position, Camera.mainCamera.transform.rotation) as GameObject;
			ManejadorBlancoBoss4 ScriptBlanco1 = Blanco1.GetComponent<ManejadorBlancoBoss4>();
			ScriptBlanco1.ActivarUltimoComportamiento();
			yield return new WaitForSeconds(1);
			// Three countdown clips one second apart; the Blanco is stopped and detonated 4 s
			// after it spawns.
			AudioSource.PlayClipAtPoint(ClipCuentaAtrasBlanco, MyTransform.position);
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCuentaAtrasBlanco, MyTransform.position);
			yield return new WaitForSeconds(1);
			AudioSource.PlayClipAtPoint(ClipCuentaAtrasBlanco, MyTransform.position);
			yield return new WaitForSeconds(1);
			ScriptBlanco1.PararBlanco();
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			// Four explosions 0.2 s apart at the Blanco's current position, so they follow it if
			// it moved before PararBlanco.
			Destroy((Instantiate(Explosion, Blanco1.transform.position, Camera.mainCamera.transform.rotation) as ParticleSystem).gameObject, 2);
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			Destroy((Instantiate(Explosion, Blanco1.transform.position, Camera.mainCamera.transform.rotation) as ParticleSystem).gameObject, 2);
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			Destroy((Instantiate(Explosion, Blanco1.transform.position, Camera.mainCamera.transform.rotation) as ParticleSystem).gameObject, 2);
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(ClipExplosion, MyTransform.position);
			Destroy((Instantiate(Explosion, Blanco1.transform.position, Camera.mainCamera.transform.rotation) as ParticleSystem).gameObject, 2);
			// Comportamiento is not incremented here, so every later shield phase repeats this
			// variant, and UltimoComportamiento lowers the threshold to 24 hits.
			UltimoComportamiento = true;
			DisparoCancelado = false;
			GetComponent<tk2dSpriteAnimator>().Play("ClipBossCamina");
			Hide = false;
			InvokeRepeating("Movimiento2", 0.5f, 5f);
			BlancoInstanciado = false;
		}
	}
	
	void Movimiento2() {
		StartCoroutine(Desaparicion2());
	}

	private IEnumerator Desaparicion2() {
		// Same fade, teleport and fade-in steps as Desaparicion, but tparam is not reset between
		// the two fades and the walk clip is not replayed.
		IsInvisible = true;
		tparam = 0;
		yield return new WaitForSeconds(1);
		IsInvisible = false;
		Hide = true;
		yield return new WaitForSeconds(1);
		if(!DisparoCancelado) {
			Hide = false;
		}
		MyTransform.position = new Vector3(MyTransform.position.x, PosYBoss[Random.Range(0, 4)]);
		IsVisible = true;
		tparam = 0;
		yield return new WaitForSeconds(1);
		IsVisible = false;

		Vector3 shootdirection = MyTransform.position-PosicionDot.transform.position;
		// Unlike Desaparicion, these volleys do not check Lock.
		if(!DisparoCancelado) {
			GameObject ProyectilInstanciado1 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado2 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado3 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			// Three small shots spread around the aimed vertical speed. Example: shootdirection.y
			// of 2 gives Y velocities -2, 7 and -11.
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
			ProyectilInstanciado2.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y+9f);
			ProyectilInstanciado3.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y-9f);
		}
		yield return new WaitForSeconds(0.4f);
		if(!DisparoCancelado) {
			shootdirection = MyTransform.position-PosicionDot.transform.position;
			GameObject ProyectilInstanciado1 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado2 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado3 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
			ProyectilInstanciado2.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y+9f);
			ProyectilInstanciado3.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y-9f);
		}
		// Together these make a 1.2 s gap before the third volley. The last volley lands 5 s after
		// the cycle starts, the same moment the 5 s repeat starts the next cycle.
		yield return new WaitForSeconds(0.8f);
		yield return new WaitForSeconds(0.4f);

		if(!DisparoCancelado) {
			shootdirection = MyTransform.position-PosicionDot.transform.position;
			GameObject ProyectilInstanciado1 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado2 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado3 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
			ProyectilInstanciado2.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y+9f);
			ProyectilInstanciado3.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y-9f);
		}
		yield return new WaitForSeconds(0.4f);
		if(!DisparoCancelado) {
			shootdirection = MyTransform.position-PosicionDot.transform.position;
			GameObject ProyectilInstanciado1 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado2 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			GameObject ProyectilInstanciado3 = Instantiate(ProyectilPequenyo, PuntoDisparoCanyon.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipDisparoBala, MyTransform.position);
			ProyectilInstanciado1.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y);
			ProyectilInstanciado2.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y+9f);
			ProyectilInstanciado3.rigidbody.velocity = new Vector2(-proyectilevelocity, -shootdirection.y-9f);
		}
	}
}
