using UnityEngine;
using System.Collections;

/// <summary>
/// Clears an enemy when the player revives: heavy damage to its health script and removal of enemy
/// bullets.
/// </summary>
public class ExplosionRevivir : MonoBehaviour {

	/// <summary>
	/// Only objects with EnPantalla set react, so off-screen enemies and repeat triggers do
	/// nothing.
	/// </summary>
	public bool EnPantalla;//Para que no explote si se activa por error otro muro mientras ya está explotando...
	public enum ScriptAdjuntoEnum{ManejadorSaludBit,ManejadorSaludBibit,ManejadorSaludFloabit,ManejadorSaludEnemigoIphone,ManejadorSaludMeteorito,ManejadorSaludBonkerFly,ManejadorSaludMrCrooper,ManejadorSaludBerp,ManejadorSaludEnemigo_C,ManejadorSaludBibop,ManejadorSaludGigabit,Meteorito,ManejadorBoss1}
	public ScriptAdjuntoEnum ScriptAdjunto;
	// Use this for initialization
	void Start () {
	
	}
	

	public void ActivarMuerte()
	{
		if(EnPantalla)//Comprobamos si está en pantalla...
		{
			// ScriptAdjunto must name a component really attached here, or GetComponent returns
			// null and the call fails.
			switch(ScriptAdjunto)
			{
			case(ScriptAdjuntoEnum.ManejadorSaludBit):
				ManejadorSaludBit ScriptEnemyBit=GetComponent<ManejadorSaludBit>();
				// 100 damage with false as the second argument, the same for every health type.
				ScriptEnemyBit.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBibit):
				ManejadorSaludBibit ScriptEnemyBibit=GetComponent<ManejadorSaludBibit>();
				ScriptEnemyBibit.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludFloabit):
				ManejadorSaludFloaBit ScriptEnemyFloabit=GetComponent<ManejadorSaludFloaBit>();
				ScriptEnemyFloabit.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBonkerFly):
				ManejadorSaludBonkerFly ScriptEnemyBonkerFly=GetComponent<ManejadorSaludBonkerFly>();
				ScriptEnemyBonkerFly.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludEnemigoIphone):
				ManejadorSaludEnemigoIphone ScriptEnemyIphone=GetComponent< ManejadorSaludEnemigoIphone>();
				ScriptEnemyIphone.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludMrCrooper):
				ManejadorSaludMrCrooper ScriptEnemyMrCrooper=GetComponent< ManejadorSaludMrCrooper>();
				ScriptEnemyMrCrooper.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludEnemigo_C):
				ManejadorSaludEnemigoC ScriptEnemyC=GetComponent< ManejadorSaludEnemigoC>();
				ScriptEnemyC.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBibop):
				ManejadorSaludBibop ScriptEnemyBibop=GetComponent<ManejadorSaludBibop>();
				ScriptEnemyBibop.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludGigabit):
				ManejadorSaludGigabit ScriptEnemyGigabit=GetComponent<ManejadorSaludGigabit>();
				ScriptEnemyGigabit.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludMeteorito):
				ManejadorSaludMeteorito ScriptEnemyMeteorito=GetComponent<ManejadorSaludMeteorito>();
				ScriptEnemyMeteorito.DecrementaSalud(100,false);
				break;
			case(ScriptAdjuntoEnum.ManejadorSaludBerp):
				ManejadorSaludBerp ScriptEnemyBerp=GetComponent< ManejadorSaludBerp>();
				ScriptEnemyBerp.DecrementaSalud(100,false);
				break;
			// Meteors are paused instead of damaged.
			case(ScriptAdjuntoEnum.Meteorito):
				StartCoroutine(ActivarMeteorito());
				break;
			case(ScriptAdjuntoEnum.ManejadorBoss1):
				// The boss is looked up but takes no damage.
				BossSmooth ScriptBoss=GetComponent< BossSmooth>();
				break;
			}

			//Destruimos todas las poosibles balas del enemigo dentro de la pantalla.
			GameObject[] ArrayBalasEnemigo=GameObject.FindGameObjectsWithTag("ArmaEnemigo");
			for(int i=0;i<ArrayBalasEnemigo.Length;i++)
			{
				DestroyObject(ArrayBalasEnemigo[i]);
			}


		}
	}

	/// <summary>
	/// Sets IsRevivir for 4 seconds, then clears it to let the meteor move again.
	/// </summary>
	IEnumerator ActivarMeteorito()
	{    	
		
		HermiteTween ScriptMeteorito=GetComponent<HermiteTween>();
		ScriptMeteorito.IsRevivir=true;
		yield return new WaitForSeconds(4f);//Tiempo que tarda el meteorito en volver a moverse
		ScriptMeteorito.IsRevivir=false;
	}
}
