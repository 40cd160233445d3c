/*
 * Each time the object becomes visible, it starts an endless iTween ping-pong of y toward
 * ValorHacia, Tiempo seconds each way.
 */
using UnityEngine;

public class MoverPingPong : MonoBehaviour {

	
	public float ValorHacia=15;
	public bool IsLocal=true;
	public float Tiempo=1.2f;
	
	void OnBecameVisible()
	{
		enabled=true;
		iTween.MoveTo(gameObject, iTween.Hash("y", ValorHacia,"time",Tiempo,"islocal",IsLocal,"easetype", "easeinoutsine",  "looptype","pingpong"));
	}
	void OnBecameInvisible()
	{
		enabled=false;
	}

}
