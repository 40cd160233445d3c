/*
 * Handles a ring pickup. When a Player-tagged collider enters the trigger, it adds one to the
 * saved TotalEstrellas, notifies the star and bonus managers, adds 0.1 to the fuel slider, swaps
 * the ring's sprites and starts a two-phase effect that Update runs. Phase one raises the aura
 * alpha and the ship's speed toward VelocidadNaveFinal. Phase two lowers the speed to 30 and fades
 * the aura, then switches off the trail, the fuel bar's Inmune flag, ScriptColor and ScriptShake,
 * all of which the pickup had switched on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AroNuevointerludio : MonoBehaviour {
	public tk2dSprite AroIzquierdaL;
	public tk2dSprite AroDerechaL;
	public tk2dSprite AroDerecha;
	public tk2dSprite AroIzquierda;
	private float tparam = 0f;
	private float ValorAlfa;
	public ControlNave ScriptNave;
	private float VelocidadNave;
	private bool ComienzaAro = false;
	private bool TerminaAro = false;
	public TrailRenderer DestelloTrail;
	public ParticleSystem DestelloAro;
	private Slider sliderFuel;
	public int NumeroEstrella;
	public tk2dSprite Aura;
	private BarraNave ScriptBarra;
	public RandomizeColorSprite ScriptColor;
	public AudioSource AudioJuego;
	public ShakeCamera ScriptShake;
	public AudioClip ClipAro;
	private float VelocidadNaveFinal = 50f;
	
	void Start () {
		sliderFuel = GameObject.Find("SliderFuel").GetComponent<Slider>();
		ScriptBarra = sliderFuel.GetComponent<BarraNave>();
	}
	
	
	void Update () {
		
		if(ComienzaAro)
		{
			DestelloTrail.gameObject.active = true;
			// At 2 per second this phase lasts about half a second; at 60 fps tparam gains about
			// 0.033 per frame.
			tparam += Time.deltaTime*2;
			ValorAlfa = Mathf.Lerp(0f,1f,tparam);
			Aura.color = new Color(1f,1f,1f,ValorAlfa);
		    // Lerps from the speed already reached, so the curve eases in. Starting from 30, the
		    // first frame gives 30 + 20 × 0.033 ≈ 30.7.
		    VelocidadNave = Mathf.Lerp(VelocidadNave,VelocidadNaveFinal,tparam);
			ScriptNave.Velocidad = VelocidadNave;
			
			
			if(tparam >= 1f)
			{
				ComienzaAro = false;
				TerminaAro = true;
				tparam = 0f;
			}
			
		}
		
		if(TerminaAro)
		{
			
			// The slower rate makes this phase take 2.5 seconds, ending at speed 30 and alpha 0.
			tparam += Time.deltaTime*0.4f;
			VelocidadNave = Mathf.Lerp(VelocidadNaveFinal,30f,tparam);
			ValorAlfa = Mathf.Lerp(1f,0f,tparam);
			Aura.color = new Color(1f,1f,1f,ValorAlfa);
		    ScriptNave.Velocidad = VelocidadNave;
			
			if(tparam >= 1f)
			{
				TerminaAro = false;
				tparam = 0f;
				DestelloTrail.gameObject.active = false;
				ScriptBarra.Inmune = false;
				ScriptColor.enabled = false;
				ScriptShake.enabled = false;
			}
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			int TotalEstrellas = PlayerPrefs.GetInt("TotalEstrellas");
			TotalEstrellas += 1;
			PlayerPrefs.SetInt("TotalEstrellas",TotalEstrellas);
			
			ScriptControlEstrellas ScriptEstrellas = GameObject.Find("AdministradorEstrellas").GetComponent<ScriptControlEstrellas>();
			ScriptEstrellas.ControlarEstrellas(NumeroEstrella);
			
			AudioSource.PlayClipAtPoint(ClipAro,transform.position);
			ScriptShake.enabled = true;
			ScriptBarra.Inmune = true;
			EncenderAro();
			EstadisticaBonus ScriptBonus = GameObject.Find("FinEscena").GetComponent<EstadisticaBonus>();
			ScriptBonus.Estrellas = NumeroEstrella;
			// Records the ship's speed before the boost; phase one's Lerp starts from this value.
			VelocidadNave = ScriptNave.Velocidad;
			ParticleSystem ParticleAro = Instantiate(DestelloAro,transform.position,Camera.mainCamera.transform.rotation) as ParticleSystem;
		    ParticleAro.Play();
			sliderFuel.value += 0.1f;
			ScriptColor.enabled = true;
			ComienzaAro = true;
			
		}		
	}
	
	IEnumerator DesplazarNave()
	{
		yield return new WaitForSeconds(1f);
		ScriptNave.DesplazarNaveAro();
	}
	
	public void EncenderAro()
	{
		gameObject.renderer.enabled = false;
		AroIzquierdaL.renderer.enabled = true;
		AroDerechaL.renderer.enabled = true;
		AroDerecha.renderer.enabled = false;
	}
}
