/*
 * After TiempoDelay seconds, tweens the object's local y to ValueY over TiempoMovimiento with the
 * given iTween loop type, and destroys the object once no camera renders it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TweenSprite : MonoBehaviour 
{
	public float ValueY;
	public float TiempoMovimiento;
	public float TiempoDelay;
	public string TipoLoop = "none";
	
	void Start () 
	{          
		StartCoroutine(Delay());
	}
	
	IEnumerator Delay() {
	    yield return new WaitForSeconds(TiempoDelay);
	    iTween.MoveTo(gameObject, iTween.Hash("y",ValueY,"looptype",TipoLoop,"time",TiempoMovimiento,"easetype","easeinoutsine","islocal",true));		
	}	

	void OnBecameInvisible () 
	{
		DestroyObject(gameObject);
	}
}
