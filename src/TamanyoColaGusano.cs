/*
 * Pulses the object's scale with an endless ping-pong iTween that adds ValorX and ValorY over
 * ValorTime seconds. Only an IsFirst object starts it in Start; the others wait for
 * ActivarTweenTamanyo.
 */
using UnityEngine;

public class TamanyoColaGusano : MonoBehaviour {
	
	public bool IsFirst;
	public float ValorX = 0.6f;
	public float ValorY = 0.6f;
	public float ValorTime = 1f;



	void Start ()
	{
		if(IsFirst == true)
		{
			ActivarTweenTamanyo();
		}
	}
	
	public void ActivarTweenTamanyo()
	{
		iTween.ScaleAdd(this.gameObject, iTween.Hash("x", ValorX,"y",ValorY,"time", ValorTime,  "easetype", "easeinoutsine", "looptype", "pingpong"));
	}
	
	
	void OnBecameInvisible()
	{
		this.enabled = false;
	}
}
