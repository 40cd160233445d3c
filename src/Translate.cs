/*
 * Sends the object along the Waypoints path with a linear iTween lasting TimeMove seconds, 0.1 s
 * after Start. Visibility only toggles enabled.
 */
using UnityEngine;
using System.Collections;

public class Translate : MonoBehaviour {
	
	public float TimeMove = 3f;
	private float tparam;
	public Transform[] Waypoints;

	void Start()
	{
		StartCoroutine(Delay());
	}
	
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.1f);
			iTween.MoveTo(gameObject, iTween.Hash("path", Waypoints, "time", TimeMove, "easetype", "linear"));
	}
	void OnBecameVisible()
	{
		this.enabled = true;
	}
	
	void OnBecameInvisible()
	{
		this.enabled = false;
	}
	
}
