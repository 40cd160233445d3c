/*
 * Flies the player's ship to the right once a start countdown ends, and steers it by touch. A
 * touch on the left half of the screen tilts the ship up and a touch on the right half tilts it
 * down. Start shows a one-time tutorial and then runs WaitToStart, which restores the speed, sets
 * Started and turns on the fuel bar and score. Update moves the ship only after Started is set,
 * and it fades out a black overlay on every frame. Collisions with objects tagged Suelo or Techo
 * set TriggerTecho, which stops touch steering until the ship leaves the surface or the player
 * pushes away from it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SmoothMoves;

public class ControlNave : MonoBehaviour {
	
	public float Velocidad = 8.0f;
	private bool Started;
	public BoneAnimation SpriteBonus;
	public AudioClip[] SonidoCuentaAtras;
	public bool IsBoss;
	private Image TextoCuentaAtras;
	public bool IsCountDown;
	private Transform MyTransform;
	/// <summary>
	/// Holds the Inspector speed, copied in Start before ComenzarCuentaAtras sets Velocidad to 0,
	/// so that WaitToStart can put it back.
	/// </summary>
	private float VelocidadAuxiliar;
	private float VelocidadFinal;
	/// <summary>
	/// Progress of the fade, from 0 to 1. It grows by 1.2 per second, so the fade takes about 0.83
	/// s.
	/// </summary>
	private float tparam = 0f;
	private enum Posicion
	{
		Arriba,
		Abajo,
		Centro
	}
	private Posicion PosicionNave = Posicion.Centro;
	private bool TriggerSuelo;
	/// <summary>
	/// Set on contact with Suelo or Techo. While it is true, Update skips ControlarVuelo, so only
	/// the collision callbacks can clear it.
	/// </summary>
	private bool TriggerTecho;
	/// <summary>
	/// Vertical speed used whenever the ship is not Centro: ±14 from a touch and ±5 while resting
	/// on a surface.
	/// </summary>
	private float ValorY;
	private float ValorYAux;
	private bool Izquierda;
	private Touch Touch1;
	private Touch Touch2;
	private int tapCount;
	private float PosicionZ;
	private int touchCount;
	public Touch[] Toques2;
	private BarraNave ScriptBarra;
	private Animation AnimNave;
	public Image FundidoNegro;
	private bool Fundido = true;
	public AddScoreBonus ScriptScore;
	protected int Level;

	private float alpha;
	
	public Sprite sprite3;
	public Sprite sprite2;
	public Sprite sprite1;
	public Sprite spriteGo;
	public GameObject panelTutorial;

	void OnLevelWasLoaded(int LevelCargado){
		Level = LevelCargado;
	}
	/// <summary>
	/// Runs as a coroutine. The PlayerPrefs key is written before the panel opens, so the tutorial
	/// appears only once per install.
	/// </summary>
	IEnumerator Start() {
		GAdsLibManager.ShowInterstitial (); 
		AnimNave = GetComponent<Animation> ();
		ScriptBarra = GameObject.Find ("SliderFuel").GetComponent<BarraNave> ();
		VelocidadAuxiliar = Velocidad;
		MyTransform = transform;
		TextoCuentaAtras = GameObject.Find ("CountDownText").GetComponent<Image> ();
		TextoCuentaAtras.enabled = false; 
		if(!PlayerPrefs.HasKey("tutorialnave")){
			yield return new WaitForSeconds(0.8F);
			PlayerPrefs.SetInt("tutorialnave",1);
			panelTutorial.SetActive(true);
		}
		// Waits one frame before the countdown starts.
		yield return null;
		
		ComenzarCuentaAtras();
		
	}
	private void ComenzarCuentaAtras(){
		
		Velocidad = 0;
		StartCoroutine(WaitToStart());
	}

	/// <summary>
	/// Jumps the ship 300 units along world x.
	/// </summary>
	public void DesplazarNaveAro(){
		MyTransform.position = MyTransform.position + new Vector3 (300,0);


	}

	/// <summary>
	/// Countdown timeline: 0.6 s, then the bonus sprite for 1.8 s (skipped for bosses), then the
	/// images 3, 2 and 1, each shown for 1 s with clip 0, then Go with clip 1. Outside a boss
	/// level, control starts about 5.4 scaled seconds in. IsCountDown stays true for 1 s more.
	/// </summary>
	IEnumerator WaitToStart(){
		IsCountDown = true;
		yield return new WaitForSeconds (0.6f);
		if (!IsBoss) {
			SpriteBonus.gameObject.active = true;
			SpriteBonus.Play ();
			yield return new WaitForSeconds (1.8f);
			SpriteBonus.gameObject.active = false;
		}
		TextoCuentaAtras.enabled = true;
		TextoCuentaAtras.sprite = sprite3;
		AudioSource.PlayClipAtPoint(SonidoCuentaAtras[0],MyTransform.position);
		yield return new WaitForSeconds (1);
		TextoCuentaAtras.sprite = sprite2;
		AudioSource.PlayClipAtPoint(SonidoCuentaAtras[0],MyTransform.position);
		yield return new WaitForSeconds (1);
		TextoCuentaAtras.sprite = sprite1;
		AudioSource.PlayClipAtPoint(SonidoCuentaAtras[0],MyTransform.position);
		yield return new WaitForSeconds (1);
		TextoCuentaAtras.sprite = spriteGo;
		AudioSource.PlayClipAtPoint(SonidoCuentaAtras[1],MyTransform.position);
		GameObject.Find("Pause").GetComponent<Image>().enabled = true;
		// Movement, the music, the fuel bar and the score all begin in the same frame.
		Started = true;
		Velocidad = VelocidadAuxiliar;
		AudioSource AudioCamara = Camera.mainCamera.GetComponent<AudioSource>();
		AudioCamara.Play();
		ScriptBarra.enabled = true;
		ScriptScore.ComenzarScore();
		yield return new WaitForSeconds (1);
		IsCountDown = false;
		// Destroy removes only the Image component, so TextoCuentaAtras must not be used after
		// this.
		Destroy(TextoCuentaAtras);
	}
	
	/// <summary>
	/// Stops the ship and cancels any pending Invoke of AumentarVelocidad on this component.
	/// </summary>
	public void CancelarVelocidad(){
		Velocidad = 0;
		if(IsInvoking("AumentarVelocidad")){
			CancelInvoke("AumentarVelocidad");
		}

	}
	
	void Update() {
		if(Started){
			
			if(PosicionNave == Posicion.Centro){
				// Translate defaults to local space. With Velocidad 8 the ship covers 8 units per
				// second along its own x axis.
				MyTransform.Translate(new Vector2(Velocidad, 0) * Time.deltaTime);
			}else{
				// While tilted the ship gets 5.3 extra forward speed. With Velocidad 8 and an up
				// touch it moves at (13.3, 14) units per second in its rotated frame.
				MyTransform.Translate(new Vector2(Velocidad+5.3f, ValorY) * Time.deltaTime);
			}
			
			if(!TriggerTecho){
				ControlarVuelo();
			}	
			
		}
		// Runs whether or not Started is set. For example, at tparam 0.6 the alpha is 0.4. The
		// fade stops once tparam reaches 1.
		if(Fundido){
			tparam += Time.deltaTime * 1.2f; 
			alpha = Mathf.Lerp(1f, 0f, tparam); 
			FundidoNegro.color = new Color(FundidoNegro.color.r, FundidoNegro.color.g, FundidoNegro.color.b, alpha);
			if(tparam>= 1){
				Fundido = false;
			}
			
		}	
		
	}
	
	void ControlarVuelo(){
		if(Input.touchCount > 0){
			// Touch1 ends up holding the last touch in the list.
			for(int x = 0; x < Input.touchCount; x++){
				Touch1 = Input.GetTouch(x);
			}
			// Screen.width/2 is integer division; on a 1080-wide screen the split is at x 540. A
			// touch exactly on the split changes nothing.
			if(Touch1.position.x<Screen.width/2){
				PosicionNave = Posicion.Arriba;
				iTween.RotateTo(this.gameObject, iTween.Hash("z",25,"time",0.2f,"easetype", "easeinoutsine"));
				ValorY = 14.0f;
			}else if(Touch1.position.x>Screen.width/2){
				PosicionNave = Posicion.Abajo;
				iTween.RotateTo(this.gameObject, iTween.Hash("z",-25,"time",0.2f,"easetype", "easeinoutsine"));
				ValorY = -14.0f;
			}
		}else{
			// With no touches the ship levels out over 0.3 s. ValorY keeps its value, but Centro
			// movement ignores it.
			iTween.RotateTo(this.gameObject, iTween.Hash("z",0,"time",0.3f,"easetype", "easeinoutsine")); 
			PosicionNave = Posicion.Centro; 
		}	
		
	}
	
	/// <summary>
	/// Hitting a surface levels the ship and sets TriggerTecho, which turns off touch steering.
	/// </summary>
	void OnCollisionEnter(Collision Hit) {
		
		if(Hit.gameObject.tag == "Suelo" || Hit.gameObject.tag == "Techo"){
			iTween.RotateTo(this.gameObject, iTween.Hash("z",0,"time",0.2f,"easetype", "easeinoutsine"));
			PosicionNave = Posicion.Centro; 
			TriggerTecho = true;
		}
		
	}
	
	public void AnimarColision(){
		AnimNave.Play();
	}
	
	/// <summary>
	/// While the ship rests on Suelo it is pushed up at 5 units per second, and on Techo it is
	/// pushed down. Steering returns only when the first touch points away from the surface.
	/// </summary>
	void OnCollisionStay(Collision Hit) {
		if(Hit.gameObject.tag == "Suelo"){
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).position.x<Screen.width/2){
					TriggerTecho = false;
				}
			}		
			PosicionNave = Posicion.Arriba;
			ValorY = 5.0f;
		}else if(Hit.gameObject.tag == "Techo"){
			
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).position.x>Screen.width/2){
					TriggerTecho = false;
				}
			}
			PosicionNave = Posicion.Abajo;
			ValorY = -5.0f;
			
		}
	}
	
	/// <summary>
	/// Leaving either surface turns steering back on and centres the ship.
	/// </summary>
	void OnCollisionExit(Collision Hit) {
		
		if(Hit.gameObject.tag == "Suelo" || Hit.gameObject.tag == "Techo"){
			TriggerTecho = false;
			PosicionNave = Posicion.Centro; 
			
			
		}
		
		
	}
	
	
}
