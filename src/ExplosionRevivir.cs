/*
 * Kills the enemy this script sits on, but only while EnPantalla is true. ActivarMuerte uses
 * ScriptAdjunto to pick which health component gets 100 damage, or, for Meteorito, pauses the
 * HermiteTween for four seconds. After any of these cases it destroys every object tagged
 * "ArmaEnemigo". While EnPantalla is false the call does nothing.
 */
using UnityEngine;
using System.Collections;

public class ExplosionRevivir : MonoBehaviour {

	public bool EnPantalla;//Para que no explote si se activa por error otro muro mientras ya está explotando...
	public enum ScriptAdjuntoEnum{ManejadorSaludBit,ManejadorSaludBibit,ManejadorSaludFloabit,ManejadorSaludEnemigoIphone,ManejadorSaludMeteorito,ManejadorSaludBonkerFly,ManejadorSaludMrCrooper,ManejadorSaludBerp,ManejadorSaludEnemigo_C,ManejadorSaludBibop,ManejadorSaludGigabit,Meteorito,ManejadorBoss1}
	/// <summary>
	/// The chosen value must match a component on this object. GetComponent returns null for an
	/// absent type, and the call that follows would then throw a NullReferenceException.
	/// </summary>
	public ScriptAdjuntoEnum ScriptAdjunto;
	// Use this for initialization
	void Start () {
	
	}
	

	public void ActivarMuerte()
	{
		if(EnPantalla)//Comprobamos si está en pantalla...
		{
			switch(ScriptAdjunto)
			{
			case(ScriptAdjuntoEnum.ManejadorSaludBit):
				GetComponent<ManejadorSaludBit>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBibit):
				GetComponent<ManejadorSaludBibit>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludFloabit):
				GetComponent<ManejadorSaludFloaBit>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBonkerFly):
				GetComponent<ManejadorSaludBonkerFly>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludEnemigoIphone):
				GetComponent< ManejadorSaludEnemigoIphone>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludMrCrooper):
				GetComponent< ManejadorSaludMrCrooper>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludEnemigo_C):
				GetComponent< ManejadorSaludEnemigoC>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBibop):
				GetComponent<ManejadorSaludBibop>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludGigabit):
				GetComponent<ManejadorSaludGigabit>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludMeteorito):
				GetComponent<ManejadorSaludMeteorito>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBerp):
				GetComponent< ManejadorSaludBerp>().DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.Meteorito):
				// The coroutine runs alongside the rest of the method, so the bullet clearing
				// below does not wait for the four seconds.
				StartCoroutine(ActivarMeteorito());
				break;
			case(ScriptAdjuntoEnum.ManejadorBoss1):
				BossSmooth ScriptBoss=GetComponent< BossSmooth>();
				break;
			}

			//Destruimos todas las poosibles balas del enemigo dentro de la pantalla.
			GameObject[] ArrayBalasEnemigo=GameObject.FindGameObjectsWithTag("ArmaEnemigo");
			// This runs after every case, so the enemy's bullets on screen are destroyed whichever
			// script was picked.
			for(int i=0;i<ArrayBalasEnemigo.Length;i++)
			{
				DestroyObject(ArrayBalasEnemigo[i]);
			}


		}
	}

	IEnumerator ActivarMeteorito()
	{    	
		
		HermiteTween ScriptMeteorito=GetComponent<HermiteTween>();
		// Coroutines stop when their object is disabled or destroyed. If that happens during the
		// wait, IsRevivir is never set back to false.
		ScriptMeteorito.IsRevivir=true;
		yield return new WaitForSeconds(4f);//Tiempo que tarda el meteorito en volver a moverse
		ScriptMeteorito.IsRevivir=false;
	}
}
