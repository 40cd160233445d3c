/*
 * Plays the weapon-change intro. On enable it sets Time.timeScale to 0, blocks touch input, stops
 * the jetpack fire and hides the pause button, while a ping-pong tween that ignores timescale
 * moves the object toward PosicionFinal. After 1.4 s of real time, Update undoes all of this and
 * deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivarIntroArma : MonoBehaviour 
{
	public Transform PosicionFinal;	
	public Image BotonPausa;	
	private float TiempoAnimacion;
	private ControlDotIphone ScriptControl;
	private bool Activo;
	private ParticleSystem FuegoJetpack;
	
	void OnEnable () 
	{
		FuegoJetpack = GameObject.Find("JetPackAnim").GetComponent<ParticleSystem>();
		ScriptControl = GameObject.FindGameObjectWithTag("Player").GetComponent<ControlDotIphone>();
		ScriptControl.ActivarTactil = false;
		FuegoJetpack.enableEmission = false;
		Time.timeScale = 0;
		// Real time is used because scaled time stops while timeScale is 0.
		TiempoAnimacion = Time.realtimeSinceStartup + 1.4f;		
		BotonPausa.enabled = false;	
		Activo = true;
		iTween.MoveTo(gameObject,iTween.Hash("position",PosicionFinal.position,"time",0.7f,"easetype","EaseOutQuart","looptype","pingpong", "ignoretimescale", true));		
	}
	
	void Update ()
	{
		if (Time.realtimeSinceStartup < TiempoAnimacion) 
		{
			if(Activo)
			{
				iTween.MoveTo(gameObject,iTween.Hash("position",PosicionFinal.position,"time",0.7f,"easetype","EaseOutQuart","looptype","pingpong", "ignoretimescale", true));		
				Activo = false;
			}			
		}
		else 
		{
			Time.timeScale = 1;			
			BotonPausa.enabled = true;	
			gameObject.SetActiveRecursively(false);
			ScriptControl.ActivarTactil = true;	
		}
	}
}
