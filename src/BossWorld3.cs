/*
 * Runs one boss fight. Once the boss is first seen, a delay that depends on the platform starts a
 * repeating volley aimed at the Dot's height, while Update drifts the boss along local x with a
 * sine bob. Hits from triggers tagged "ArmaDot" count only while Hide is false; at 25 counted hits
 * Comportamiento1 raises the shield and, after a pause, swaps in the next volley pattern. After
 * the third such phase, ComportamientoFinal switches Comportamiento to 3. There, CambiarSentido,
 * DelayFinal and PosicionMedioFinal re-arm each other through InvokeRepeating and coroutines. Lock
 * halts shooting and movement, and Die ends the final loop.
 */
using UnityEngine;
using System.Collections;

public class BossWorld3 : MonoBehaviour {
	
	private float push;
	
	public float height = 6.0f;
	/// <summary>
	/// Scales both the drift and the sine phase. With the default -15, the x step -AuxSpeed is +15
	/// units per second along local x.
	/// </summary>
	public float speed = -15.0f;
	
	/// <summary>
	/// Stays 0 until Delay copies speed into it, so the boss does not drift before the fight
	/// starts.
	/// </summary>
	public float AuxSpeed = 0f;
	private bool Recto = true;
	private Transform MyTransform;
	private Transform PosicionDot;
	public GameObject Dot;
	private bool CambiarRecto = false;
	public tk2dSprite Esfera;
	public GameObject Crono;
	public bool Lock = false;
	public Transform PuntoDisparo;
	public float proyectilevelocity = 10f;
	public GameObject [] GrupoRayo;
	/// <summary>
	/// Vertical speed used in mode 3 while Recto is false. CambiarSentido raises it 1, 2, 3, 4, and
	/// on its fifth call resets it to 0.
	/// </summary>
	private float ValorY = 0f;
	private int ContadorSentido = 0;
	public SmoothMoves.BoneAnimation SpriteBoss;
	/// <summary>
	/// Sine phase is (t*0.15 + timingOffset)*speed. With speed -15 the phase runs at -2.25 rad/s,
	/// and push swings within ±height (±6).
	/// </summary>
	private float VariableTiming = 0.15f;
	private float timingOffset;
	public GameObject Proyectil;
	public GameObject ProyectilPequenyo;
	private HealthBarBoss ScriptHealthBoss;
	public GameObject ObjetoHealthBar;
	/// <summary>
	/// Counts only hits landed while Hide is false. Each phase change resets it to 0, which stops
	/// Comportamiento1 from firing again on the next frame.
	/// </summary>
	private int ContadorToques = 0;
	private HealthBoss3 ScriptEnemigo;
	private ControlDotIphone ScriptControlDot;
	/// <summary>
	/// Starts true, so the boss takes no damage before Delay or during shield phases.
	/// </summary>
	private bool Hide = true;
	/// <summary>
	/// 1 means sine movement plus phase checks, and 3 means the final mode. Any other value leaves
	/// Update without movement.
	/// </summary>
	public int Comportamiento = 1;
	public AudioClip ClipShoot;
	public AudioClip ClipProteger;
	/// <summary>
	/// LlamarRayo uses this index and then increments it, but ComportamientoFinal reads it without
	/// incrementing. After two phases it is 2, so GrupoRayo needs at least three entries.
	/// </summary>
	private int  IndiceRayo= 0;
	private bool Arriba = true;
	/// <summary>
	/// Phases 1 to 3 pick the next pattern. Once this reaches 4, Comportamiento1 never triggers
	/// again.
	/// </summary>
	private int IndiceNivel = 1;
	private bool Brain = false;
	public bool Die = false;
	private bool IsShield = false;
	public AudioClip ShieldDurante;
	/// <summary>
	/// Fade progress from 0 to 1 for the shield. At 0.4 per second the fade-in takes 2.5 s.
	/// </summary>
	private float tparam = 0f;
	private AudioSource AudioJuego;
	private float Alpha;
	private ScoreAcumuladoScript ScriptScore;

	void Awake()
	{
		// GetComponent on the result of Find throws if no object with that name exists when this
		// wakes.
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		MyTransform = transform;
	}

	/// <summary>
	/// This runs every time the renderer comes into view; the fight and Delay are set up on the
	/// first sight only (AudioJuego not fetched yet), a later one just turns Update back on.
	/// </summary>
	void OnBecameVisible()
	{
		enabled = true;
		if (AudioJuego)
		{
			return;
		}
		MyTransform = transform;
		ScriptEnemigo = GetComponent<HealthBoss3>();
		// The shield sphere stays hidden until ProtegerEscudo shows it.
		Esfera.gameObject.active = false;
		AudioJuego = GetComponent<AudioSource>();
		StartCoroutine(Delay());

	}
	
	IEnumerator Delay()
	{
		// Wait time and shot speed by platform: iPhone5 waits 1.15 s and uses 15, iPad waits 0.8 s
		// and uses 10, anything else waits 1 s and uses 15.
		if (Platforms.platform == Platform.iPhone5)
		{
			yield return new WaitForSeconds(1.15f);
			proyectilevelocity = 15;
		} else if ( Platforms.platform == Platform.iPad || Platforms.platform == Platform.iPadRetina ){
			yield return new WaitForSeconds(0.8f);
			proyectilevelocity = 10;
		}
		else
		{
			yield return new WaitForSeconds(1f);
			proyectilevelocity = 15;
		}
		enabled = true;
		Hide = false;
		AuxSpeed = speed;
		timingOffset = 314.15927f;
		Crono.active = true;
		ObjetoHealthBar.SetActiveRecursively(true);
		ScriptHealthBoss = ObjetoHealthBar.GetComponent<HealthBarBoss>();
		// PosicionDot must be set before the first DispararBala, which fires 0.5 s later and reads
		// it. After that, volleys repeat every 2.2 s.
		PosicionDot = Dot.GetComponent<Transform>();
		InvokeRepeating("DispararBala",0.5f,2.2f);
	}

	void OnBecameInvisible()
	{
		// This stops only Update. Invoked volleys and running coroutines go on while the boss is
		// off screen.
		enabled = false;
	}

	private void DispararBala()
	{
		StartCoroutine(RealizarDisparo());
	}

	/// <summary>
	/// Fires up to three shots 0.8 s apart, re-aiming before each. The y velocity is Dot.y minus
	/// boss.y: with the boss at y 2 and the Dot at y -3 it is -5, toward the Dot. Lock is checked
	/// before every shot, so locking stops the rest of the volley.
	/// </summary>
	IEnumerator RealizarDisparo()
	{
		Vector3 shootdirection = MyTransform.position - PosicionDot.transform.position;

		if (!Lock)
		{
			GameObject ProyectilInstanciado = Instantiate(Proyectil,PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			ProyectilInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity,-shootdirection.y);
			
			// Keeps the projectile from colliding with the boss's own collider as it spawns.
			Physics.IgnoreCollision (MyTransform.collider, ProyectilInstanciado.collider);
			yield return new WaitForSeconds (0.8f);
			// The first two shots live 0.8 s plus 1.5 s (2.3 s in all), the third only 1.5 s.
			DestroyObject(ProyectilInstanciado,1.5f);
		}

		if (!Lock)
		{
			shootdirection = MyTransform.position - PosicionDot.transform.position;
			GameObject ProyectilInstanciado2 = Instantiate(Proyectil,PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			ProyectilInstanciado2.rigidbody.velocity = new Vector2(-proyectilevelocity,-shootdirection.y);
		
			Physics.IgnoreCollision (MyTransform.collider, ProyectilInstanciado2.collider);
			yield return new WaitForSeconds (0.8f);
			DestroyObject(ProyectilInstanciado2,1.5f);
		}

		if (!Lock)
		{
			shootdirection = MyTransform.position - PosicionDot.transform.position;
			GameObject ProyectilInstanciado3 = Instantiate(Proyectil,PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			ProyectilInstanciado3.rigidbody.velocity = new Vector2(-proyectilevelocity,-shootdirection.y);
			
			Physics.IgnoreCollision (MyTransform.collider, ProyectilInstanciado3.collider);
			DestroyObject(ProyectilInstanciado3,1.5f);
		}
	}

	void DispararBala2()
	{
		StartCoroutine(RealizarDisparo2());
	}

	IEnumerator MoverTexto()
	{
		ScriptScore.AcumularScore(1500, PuntoDisparo.position);
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Same three-shot cadence as RealizarDisparo, but the first shot is offset +5 and the second
	/// -5 around the aim. With the Dot 5 units below, the shots get y velocities 0, -10 and -5.
	/// </summary>
	IEnumerator RealizarDisparo2()
	{
		Vector3 shootdirection = MyTransform.position - PosicionDot.transform.position;
		
		if (!Lock)
		{
			GameObject ProyectilInstanciado = Instantiate(Proyectil,PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			ProyectilInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity,-shootdirection.y + 5);
			
			Physics.IgnoreCollision (MyTransform.collider, ProyectilInstanciado.collider);
			yield return new WaitForSeconds (0.8f);
			DestroyObject(ProyectilInstanciado,1.5f);
		}

		if (!Lock)
		{
			shootdirection = MyTransform.position - PosicionDot.transform.position;
			GameObject ProyectilInstanciado2 = Instantiate(Proyectil,PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			ProyectilInstanciado2.rigidbody.velocity = new Vector2(-proyectilevelocity,-shootdirection.y - 5);
			
			Physics.IgnoreCollision (MyTransform.collider, ProyectilInstanciado2.collider);
			yield return new WaitForSeconds (0.8f);
			DestroyObject(ProyectilInstanciado2,1.5f);
		}

		if (!Lock)
		{
			shootdirection = MyTransform.position - PosicionDot.transform.position;
			GameObject ProyectilInstanciado3 = Instantiate(Proyectil,PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			ProyectilInstanciado3.rigidbody.velocity = new Vector2(-proyectilevelocity,-shootdirection.y );
			
			Physics.IgnoreCollision (MyTransform.collider, ProyectilInstanciado3.collider);
			DestroyObject(ProyectilInstanciado3,1.5f);
		}
	
	}
	
	void DispararBala3()
	{
		StartCoroutine(RealizarDisparo3());
	}
	
	/// <summary>
	/// Fires one level shot and, after 0.4 s, splits it in place into four small projectiles, then
	/// destroys the original.
	/// </summary>
	IEnumerator RealizarDisparo3()
	{
		if (!Lock)
		{
			GameObject ProyectilInstanciado = Instantiate(Proyectil,PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			ProyectilInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity,0);
			Physics.IgnoreCollision (MyTransform.collider, ProyectilInstanciado.collider);
			yield return new WaitForSeconds (0.4f);
			DividirProyectilArriba(ProyectilInstanciado.transform);
			if (Arriba)
			{
				Arriba = false;
			}
			else
			{
				Arriba = true;
			}
			DestroyObject(ProyectilInstanciado);
		}
		
	}
	
	/// <summary>
	/// Fans four small shots with y velocities -6, -3, +3 and +6, all at the same leftward x speed.
	/// </summary>
	private void DividirProyectilArriba(Transform PosicionBala)
	{
		GameObject	Proyectile1 = Instantiate(ProyectilPequenyo,PosicionBala.position, Camera.main.transform.rotation) as GameObject;
		GameObject Proyectile2 = Instantiate(ProyectilPequenyo,PosicionBala.position, Camera.main.transform.rotation) as GameObject;
		GameObject Proyectile3 = Instantiate(ProyectilPequenyo,PosicionBala.position, Camera.main.transform.rotation) as GameObject;
		GameObject Proyectile4 = Instantiate(ProyectilPequenyo,PosicionBala.position, Camera.main.transform.rotation) as GameObject;
	
		Proyectile1.rigidbody.velocity = new Vector2(-proyectilevelocity,-6);
		Proyectile2.rigidbody.velocity = new Vector2(-proyectilevelocity,-3);
		Proyectile3.rigidbody.velocity = new Vector2(-proyectilevelocity,+3);
		Proyectile4.rigidbody.velocity = new Vector2(-proyectilevelocity,+6);
	}
	
	/// <summary>
	/// Stops the final-mode loop. Die also blocks later bursts and the re-arm in
	/// PosicionMedioFinal, but any DispararBala invoke is left running.
	/// </summary>
	public void CancelarDisparo(){
		CancelInvoke("CambiarSentido");
		Die = true;
	}
	
	void Update()
	{
		// Volume and sphere alpha ramp up together from 0. IsShield clears when the ramp reaches
		// 1.
		if (IsShield && !Lock)
		{
			tparam += (Time.deltaTime * 0.4f);
			AudioJuego.volume = Mathf.Lerp(0f, 1f, tparam);
			Alpha = Mathf.Lerp(0f, 1f, tparam);
			Esfera.color = new Color(1f, 1f, 1f, Alpha);
			if(tparam >= 1f)
			{
				IsShield = false;
				tparam = 0f;
			}
		}

		if (Comportamiento == 1)
		{
			Comportamiento1();
			if (!Lock)
			{
				push = Mathf.Sin((Time.timeSinceLevelLoad * VariableTiming +  timingOffset) * speed) * height;
				MyTransform.Translate((new Vector2(-AuxSpeed, push)) * Time.deltaTime);
			}
		}
		
		if (Comportamiento == 3)
		{
			// Recto true gives straight drift. False adds ValorY as vertical speed, so each
			// diagonal is steeper than the last.
			if (Recto)
			{
			MyTransform.Translate((new Vector2(-AuxSpeed, 0)) * Time.deltaTime);
			}
			else
			{
				MyTransform.Translate((new Vector2(-AuxSpeed, ValorY)) * Time.deltaTime);
			}
		}
		
	}
	
	/// <summary>
	/// Checked every frame. The shield starts in every phase, and Hide set to true stops hits from
	/// counting until the new pattern starts.
	/// </summary>
	private void Comportamiento1()
	{
		
		if (ContadorToques >= 25 && IndiceNivel <= 3)
		{
			StartCoroutine(ProtegerEscudo());
			if (IndiceNivel == 1 )
			{
				CancelInvoke("DispararBala");
				ContadorToques = 0;
				Hide = true;
				StartCoroutine(LlamarRayo("DispararBala2"));
				

			}

			if (IndiceNivel == 2 )
			{
				CancelInvoke("DispararBala2");
				ContadorToques = 0;
				Hide = true;
				StartCoroutine(LlamarRayo("DispararBala3"));


			}

			if (IndiceNivel == 3 )
			{
				CancelInvoke("DispararBala3");
				ContadorToques = 0;
				Hide = true;
				StartCoroutine(ComportamientoFinal());
			}
			// Incremented after the branches, so exactly one branch runs per threshold crossing.
			IndiceNivel ++;
			
		}
	}
	
	/// <summary>
	/// Timeline: 1 s into the protect animation, spawn the ray group 35 units ahead at y 0, hold 8
	/// s, unprotect for 1 s, then resume damage and fire the new pattern every 2.5 s. That is 10 s
	/// in all.
	/// </summary>
	IEnumerator LlamarRayo(string MetodoDisparar)
	{
		AudioSource.PlayClipAtPoint(ClipProteger,MyTransform.position);
		SpriteBoss.CrossFade("Protegerse");
		yield return new WaitForSeconds (1);
		Instantiate(GrupoRayo[IndiceRayo],new Vector2(MyTransform.position.x +35,0), Camera.mainCamera.transform.rotation);
		IndiceRayo ++;
		SpriteBoss.CrossFade("Protegido");
		yield return new WaitForSeconds (8);
		SpriteBoss.CrossFade("Desprotegerse");
		yield return new WaitForSeconds (1);
		SpriteBoss.CrossFade("stand");
		Hide = false;
		InvokeRepeating(MetodoDisparar,0.5f,2.5f);
	}
	
	/// <summary>
	/// Same 10 s protect sequence as LlamarRayo. It then enters mode 3: the move back happens 4 s
	/// later, and CambiarSentido starts ticking every 2 s after a 2 s wait plus 0.5 s.
	/// </summary>
	IEnumerator ComportamientoFinal()
	{
		SpriteBoss.CrossFade("Protegerse");
		yield return new WaitForSeconds (1);
		Instantiate(GrupoRayo[IndiceRayo],new Vector2(MyTransform.position.x +35,0), Camera.mainCamera.transform.rotation);
		SpriteBoss.CrossFade("Protegido");
		yield return new WaitForSeconds (8);
		SpriteBoss.CrossFade("Desprotegerse");
		yield return new WaitForSeconds (1);
		Comportamiento = 3;
		SpriteBoss.CrossFade("Recargarse");
		StartCoroutine(PosicionInicialFinal());
		yield return new WaitForSeconds (2);
		InvokeRepeating("CambiarSentido",0.5f,2);
		
		
	}
	
	IEnumerator PosicionInicialFinal()
	{
		// Hide stays true across the 4 s wait, so the boss takes no damage until it reaches its
		// final-phase position.
		yield return new WaitForSeconds (4);
		
		Hide = false;
		SpriteBoss.CrossFade("Ultima_Fase");
		// Moves over 0.5 s to y -5 and 10 units right of the x read at this moment.
		iTween.MoveTo(gameObject,iTween.Hash("y",-5, "x",MyTransform.position.x + 10,"time",0.5f, "easetype", "easeinoutsine"));
	}
	
	/// <summary>
	/// Each call starts a 1.4 s diagonal that DelayFinal ends. On the fifth call the counter passes
	/// 4, so the loop cancels, resets and hands over to PosicionMedioFinal. DelayFinal still runs
	/// for that call.
	/// </summary>
	void CambiarSentido()
	{
		Recto = false;
		ValorY ++;
		ContadorSentido ++;
		if (ContadorSentido > 4)
		{
			CancelInvoke("CambiarSentido");
			ContadorSentido = 0;
			Recto = true;
			ValorY = 0;
			StartCoroutine(PosicionMedioFinal());
		}
		StartCoroutine(DelayFinal());
	}
	
	private IEnumerator ProtegerEscudo()
	{
		// Awards 1500 score at the firing point and shows the sphere fully transparent. Update
		// then fades it and the looping shield sound in.
		Esfera.gameObject.active = true;
		StartCoroutine(MoverTexto());
		Esfera.color = new Color(1f, 1f, 1f, 0f);
		AudioJuego.clip = ShieldDurante;
		AudioJuego.loop = true;
		IsShield = true;
		if (!Lock)
		{
			tparam = 0f;
		}
		if (!AudioJuego.isPlaying)
		{
			AudioJuego.Play();
		}
		// The hold is 8 s, or 11 s if Lock is set at this moment. After it the sound stops and the
		// sphere hides.
		if (!Lock)
		{
			yield return new WaitForSeconds(8);
		}
		else
		{
			yield return new WaitForSeconds(11);
		}
		
		AudioJuego.Stop();
		Esfera.gameObject.active = false;
		
	}
	
	
	/// <summary>
	/// After 1 s, moves to y 0 at firing point x plus 7, then fires five fast shots 0.1 s apart.
	/// With speed 15 their x velocity is -25, with y velocities -3, 1, 3, -1 and 0.
	/// </summary>
	IEnumerator PosicionMedioFinal()
	{
		yield return new WaitForSeconds (1);
		if (!Die && !Lock)
		{
			iTween.MoveTo(gameObject,iTween.Hash("y",0, "x",PuntoDisparo.position.x +7,"time",0.5f, "easetype", "easeinoutsine"));
			yield return new WaitForSeconds (1);
		}		
		if (!Die && !Lock)
		{
			// Unlike the other four, this shot spawns at the boss position rather than
			// PuntoDisparo.
			GameObject Proyectile1 = Instantiate(ProyectilPequenyo,MyTransform.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile1.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,-3);
			yield return new WaitForSeconds (0.1f);
		}
		if (!Die && !Lock)
		{
			GameObject Proyectile2 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile2.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,1);
			yield return new WaitForSeconds (0.1f);
			
		}
		
		if (!Die && !Lock)
		{
			GameObject Proyectile3 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile3.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,3);
			yield return new WaitForSeconds (0.1f);
		}
		if (!Die && !Lock)
		{
			GameObject Proyectile4 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile4.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,-1);
			yield return new WaitForSeconds (0.1f);
		}
		if (!Die && !Lock)
		{
			GameObject Proyectile5 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile5.rigidbody.velocity = new Vector2(-proyectilevelocity- 10,0);
			// Sends the boss back to y -5 four seconds later. CambiarSentido re-arms after 3 s,
			// checking only Die.
			StartCoroutine(PosicionInicialFinal());
			yield return new WaitForSeconds (3);
		}
		if (!Die )
		{
			
			InvokeRepeating("CambiarSentido",0.5f,2);
		}
		
	}
	
	/// <summary>
	/// Ends the diagonal set by CambiarSentido 1.4 s later, then fires the same five-shot fast
	/// burst.
	/// </summary>
	IEnumerator DelayFinal()
	{
		yield return new WaitForSeconds (1.4f);
		if (!Die && !Lock)
		{
			Recto = true;
			GameObject Proyectile1 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile1.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,-3);
			yield return new WaitForSeconds (0.1f);
		}
		if (!Die && !Lock)
		{
			GameObject Proyectile2 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile2.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,1);
			yield return new WaitForSeconds (0.1f);
			
		}
		
		if (!Die && !Lock)
		{
			GameObject Proyectile3 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile3.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,3);
			yield return new WaitForSeconds (0.1f);
		}
		if (!Die && !Lock)
		{
			GameObject Proyectile4 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile4.rigidbody.velocity = new Vector2(-proyectilevelocity - 10,-1);
			yield return new WaitForSeconds (0.1f);
		}
		if (!Die && !Lock)
		{
			GameObject Proyectile5 = Instantiate(ProyectilPequenyo,PuntoDisparo.position, Camera.mainCamera.transform.rotation) as GameObject;
			AudioSource.PlayClipAtPoint(ClipShoot,MyTransform.position);
			Proyectile5.rigidbody.velocity = new Vector2(-proyectilevelocity- 10,0);
		}

	}
	
	
	/// <summary>
	/// Each counted hit steps the health bar, flashes the bone, and applies 10 to HealthBoss3. Hits
	/// while Hide is true are ignored entirely.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "ArmaDot")
		{
			if (!Hide)
			{
				ScriptHealthBoss.ChangeHealthBoss();
				SpriteBoss.FlashBoneColor("Diamond",Color.white,12,Color.red,1,0.2f,1,true);
				ScriptEnemigo.ControlarSaludBoss(10);
				ContadorToques ++;
			}	
		}
	}
}
