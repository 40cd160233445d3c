/*
 * Each time the object becomes visible, starts an endless ping-pong scale tween that adds ValorX
 * and ValorY over ValorTime seconds.
 */
using UnityEngine;

public class TamanyoMoco : MonoBehaviour {
	
	public float ValorX = 0.6f;  
	public float ValorY = 0.6f;  
	public float ValorTime = 1f;
	
	void OnBecameVisible()
	{
		this.enabled = true;
		iTween.ScaleAdd(this.gameObject, iTween.Hash("x", ValorX,"y",ValorY,"time", ValorTime,  "easetype", "easeinoutsine", "looptype", "pingpong"));
	}
	
	
	void OnBecameInvisible()
	{
		this.enabled = false;
	}
	
}
