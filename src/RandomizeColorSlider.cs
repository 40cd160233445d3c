/*
 * Recolours an Image assigned in the inspector about every 0.1 seconds with random channels
 * between 0.1 and 0.9, and turns it red when disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class RandomizeColorSlider : MonoBehaviour
{

	public Image me;
	private float count=0;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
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
	
	void OnDisable()
	{
	if(me!=null) me.color=Color.red;
	}
}
