/*
 * On start, tweens this object's local scale to 240 on each axis over 0.3 seconds with HOTween.
 */
using UnityEngine;
using Holoville.HOTween;

public class AutomaticScale : MonoBehaviour
{
    void Start()
    {
		TweenParms tParms = new TweenParms();
		tParms.Prop("localScale",new Vector3(240,240,240));
        HOTween.To(gameObject.transform,0.3f, tParms);

    }
    public AutomaticScale()
    {
    }
	
    void Update()
    {
       
    }
}
