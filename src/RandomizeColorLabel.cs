/*
 * Recolours the UI Text about every 0.1 seconds with random channels between 0.1 and 0.9.
 */
using UnityEngine;
using UnityEngine.UI;
public class RandomizeColorLabel : MonoBehaviour
{
	
	private Text me;
	private float count=0;
	void OnEnable ()
	{
		
		me = gameObject.GetComponent<Text>();
		
	}
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed timestep, so the 0.1 second timer counts
	/// physics steps.
	/// </summary>
	void FixedUpdate ()
	{
		if(me!=null)
		{
			count+=Time.deltaTime;
			if(count>0.1f){
				count=0;
				me.color=new Color(Random.Range(0.1f,0.9f),Random.Range(0.1f,0.9f),Random.Range(0.1f,0.9f));
			}
		}
		
	}
}
