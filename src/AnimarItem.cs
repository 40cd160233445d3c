/*
 * Bobs the object 2 units up and back forever, 1.3 s each way.
 */
using UnityEngine;

public class AnimarItem : MonoBehaviour 
{
	void Start () 
	{
		iTween.MoveAdd(gameObject, iTween.Hash("y",2,"time",1.3f,"easetype","easeinoutsine","looptype","pingpong"));				
	}
}
