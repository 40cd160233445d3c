using UnityEngine;

public class RandomizeColorAnimatedSprite : MonoBehaviour
{

	private tk2dSprite me;
	private float count=0;
	// Use this for initialization
	void Start ()
	{
		
		me = gameObject.GetComponent<tk2dSprite>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(me!=null)
		{
			// A new colour about every 0.1 s; channels between 0.1 and 0.9 avoid pure black and
			// white, and alpha is always 1.
			count+=Time.deltaTime;
			if(count>0.1f){
				count=0;
				me.color=new Color(Random.Range(0.1f,0.9f),Random.Range(0.1f,0.9f),Random.Range(0.1f,0.9f));
			}
		}
		
	}
}
