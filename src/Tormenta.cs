using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Sandstorm zone: for 12 s it eases the player's speed, and the boss's speed, toward 6 while the
/// yellow light and sound fade in. Then it eases speed toward 15 and fades out.
/// </summary>
public class Tormenta : MonoBehaviour
{
	//Luz Tormenta partículas amarillas


	public Image LuzAmarilla;

	//Particulas arena vertical
	public ParticleSystem ArenaArriba;
	
	AudioSource SonidoTormenta;
	
	bool TormentaArena;
	
	
	float tparam;
	float tparamLuz;
	
	bool FinTormenta;
	IEnumerator RutinaDelay;
	
	//Script Player
	public ControlDotIphone ScriptControlDot;
	
	//Array Meteoritos
	public Mosquito[] Mosquitos;
	public MoveMeteoritoTormenta[] Meteoritos;
	public Tridox[] Tridoxs;

	//Velocidad del Player
	int VelocidadFinal;
	
	//Meteoritos
	public bool IsMeteorito;
	
	//Vueltas Mosquito
	public bool IsMosquito;
	
	//Velocidad Mosquito
	public int VelocidadMosquito = 15;
	
	float RatioFinal;
	
	public AnimationManager AnimacionDot;

	//If is boss lvl 4
	public bool IsBoss;
	public BossWorld2 ScriptBoss;
	public DisparoSelectivoIphone ScriptDisparo;

	float alpha;

	// Use this for initialization
	void Start () {

		//Cogemos el audiosource para cuando pasemos por la zona de choque poner el audio
		SonidoTormenta = GetComponent<AudioSource>();
		// Emission stays off until ActivarTormenta starts the storm.
		ArenaArriba.enableEmission=false;
	}

	// Update is called once per frame
	void Update () {

		//Tenemos varias partículas en varias zonas de la tormenta para que cuando paselemos por ellas baje el ratio, pongan el audio, luz...

		if(TormentaArena)
		{
			// Each frame lerps from the current speed with a growing t. At 0.02 per second, t is
			// only 0.24 after the 12 s storm.
			tparam+=Time.deltaTime*0.02f;
			
			// At 0.3 per second, tparamLuz passes 1 after about 3.3 s. Mathf.Lerp clamps t, so
			// volume stays at 1 and alpha stays at 0.2 from then on.
			tparamLuz+=Time.deltaTime*0.3f;
			
			if(IsBoss)
			{
				ScriptBoss.AuxSpeed = Mathf.Lerp(ScriptBoss.AuxSpeed,VelocidadFinal,tparam);
			}
			
			ScriptControlDot.Velocidad = Mathf.Lerp(ScriptControlDot.Velocidad,VelocidadFinal,tparam);
			
			SonidoTormenta.volume = Mathf.Lerp(0,1,tparamLuz);
			
			// ActivarTormenta hides the light, and it is shown again here on the first storm
			// frame.
			LuzAmarilla.gameObject.SetActive(true);
			
			alpha = Mathf.Lerp(0,0.2f,tparamLuz);
			LuzAmarilla.color = new Color(LuzAmarilla.color.r,LuzAmarilla.color.g,LuzAmarilla.color.b,alpha);
			
			if(IsMeteorito)
			{
				foreach(MoveMeteoritoTormenta Meteorito in Meteoritos)
				{
					if(Meteorito.IsActive ==false)
					{
						Meteorito.IsActive = true;
					}
				}
			}
			
			if(IsMosquito)
			{
				foreach(Mosquito MosquitoActual in Mosquitos)
				{
					MosquitoActual.speed = Mathf.Lerp(MosquitoActual.speed,VelocidadMosquito,tparam);
				}
			}
		}
		
		if(FinTormenta)
		{
			// End phase: tparam reaches 1 after 2 s, which triggers the reset below. The light
			// fade finishes after about 1.7 s.
			tparam+=Time.deltaTime*0.5f;
			
			tparamLuz+=Time.deltaTime*0.6f;
			
			if(IsBoss)
			{
				ScriptBoss.AuxSpeed = Mathf.Lerp(ScriptBoss.AuxSpeed,VelocidadFinal,tparam);
			}
			
			ScriptControlDot.Velocidad = Mathf.Lerp(ScriptControlDot.Velocidad,VelocidadFinal,tparam);
			
			alpha = Mathf.Lerp(0.2f,0,tparamLuz);
			LuzAmarilla.color = new Color(LuzAmarilla.color.r,LuzAmarilla.color.g,LuzAmarilla.color.b,alpha);
			LuzAmarilla.gameObject.SetActive(alpha > 0);
			
			SonidoTormenta.volume = Mathf.Lerp(1,0,tparamLuz);
			
			//Desactivar el script de contagio de la velocidad.
			ScriptControlDot.IsTormenta=false;
			
			if(ScriptControlDot.grounded)
			{
				AnimacionDot.Caminar();
			}
			
			// Volume is put back to 1 after Stop, so the source starts its next use at full level.
			if(tparam >= 1)
			{
				
				SonidoTormenta.Stop();
				SonidoTormenta.volume = 1;
				FinTormenta=false;
				tparam = 0;
				tparamLuz = 0;
				
			}
		}
	}

	void OnTriggerEnter(Collider collider)
	{

		//Tenemos el trigger en un objeto que está en la tormenta, cuando estemos dentro de la tormenta se activará
		if(collider.tag == "Player")
		{

			//Pillamos el script del player
			ScriptControlDot = collider.gameObject.GetComponent<ControlDotIphone>();

			//Activamos la tormenta
			ActivarTormenta(null);
		}
	}
	
	//Activamos la tormenta 
	public void ActivarTormenta(ControlDotIphone ScriptControlDotLlamada)
	{
		//Ponemos el script que el que lama, el que tiene en ese momento
		if(ScriptControlDotLlamada)
		{
			ScriptControlDot = ScriptControlDotLlamada;
		}
		
		//Activamos la animación que camina por la arena ayudado por el viento
		if(ScriptControlDot.grounded)
		{
			AnimacionDot.CaminarArena();
		}
		
		//Si no está sonando tiene que apareces
		if(!SonidoTormenta.isPlaying)
		{
			SonidoTormenta.Play();
		}
		
		
		//Para que vaya yendo parsándose la velocidad poco a poco 0-1
		tparam=0;
		//Para que la luz se vaya haciendo más visible
		tparamLuz = 0;
		//Activamos la tormenta en el player
		ScriptControlDot.IsTormenta=true;
		
		LuzAmarilla.gameObject.SetActive(false);
		
		//Ponemos el alpha de la luz amarilla en 0
		alpha = 0;
		LuzAmarilla.color = new Color(LuzAmarilla.color.r,LuzAmarilla.color.g,LuzAmarilla.color.b,alpha);
		
		//Activamos para que entre en la condición para que aumente la slider
		TormentaArena = true;
		FinTormenta = false;
		//VelocidadFinal 6 que es lo que debe de ir
		VelocidadFinal = 6;
		
		//Activamos las partículas de arena arriba
		ArenaArriba.Play();
		ArenaArriba.enableEmission=true;
		
		
		if(RutinaDelay != null) StopCoroutine(RutinaDelay);
		RutinaDelay = Delay();
		StartCoroutine(RutinaDelay);
	}
	
	//Esperamos 12 segundos para desactivas la tormenta en el player y activar la variable del player para poner los script en false para que nullifiquen la velocidad
	IEnumerator Delay()
	{
		// WaitForSeconds uses scaled time, so pausing the game lengthens the storm.
		yield return new WaitForSeconds(12f);
		
		//Para que vaya yendo parsándose la velocidad poco a poco 0-1
		tparam=0;
		//Para que la luz se vaya haciendo más visible
		tparamLuz = 0;
		
		TormentaArena = false;
		//Activamos el script de fin de la tormenta para que baje la velocidad y nullifique la luz amarilla
		FinTormenta=true;
		//Cambiamos la variable de velocidad del player a 15
		VelocidadFinal = 15;
		//Paramos las partículas
		ArenaArriba.Stop();
		ArenaArriba.enableEmission=false;
		
		
		
		
		// By this point the end phase has normally finished, since it takes 2 s. This clears the
		// same state again after 3 s regardless.
		if(IsBoss)
		{
			//Esperamos 3 más porque la tormenta debe de durar más hasta que la distancia entre el player y el boss sea mayor
			yield return new WaitForSeconds(3f);
			//Desactivamos el aumento de velocidad
			FinTormenta=false;
			tparam=0;
			tparamLuz = 0;
			alpha = 0;
			LuzAmarilla.color = new Color(LuzAmarilla.color.r,LuzAmarilla.color.g,LuzAmarilla.color.b,alpha);
			LuzAmarilla.gameObject.SetActive(false);
		}
		
	}
}
