using UnityEngine;
using System.Collections;

public class ActivarMeteoritoBoss : MonoBehaviour 
{
	
	private float tparam;

	public Transform[] Waypoints;	//Waypoints que recorrerá el enemigo
	public float TimeMove = 3;		//Tiempo que tardará en recorrer los waypoints
	public string TipoLoop = "nothing";
	public string TipoEase = "linear";
	
	
	void OnBecameVisible()
	{
		StartCoroutine(Delay());
	}
	
	IEnumerator Delay()
	{
		// Short wait after becoming visible, then iTween follows the waypoint path over TimeMove
		// seconds.
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(gameObject, iTween.Hash("path", Waypoints, "time",TimeMove,"easetype",TipoEase,"looptype",TipoLoop));
	}

}
