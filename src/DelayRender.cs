/*
 * Turns the renderer on after TimeDelay seconds, ten by default; until then it keeps whatever
 * state the scene gave it.
 */
using UnityEngine;
using System.Collections;

public class DelayRender : MonoBehaviour {
	
	public float TimeDelay = 10.0f;
	
	void Start () 
		{
		StartCoroutine(Delay());
		}
	
	IEnumerator Delay()
		{
		yield return new WaitForSeconds(TimeDelay);
		renderer.enabled = true;
		}	
}
