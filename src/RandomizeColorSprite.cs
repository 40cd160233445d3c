using UnityEngine;

public class RandomizeColorSprite : MonoBehaviour
{

	private tk2dSpriteSync me;
	private float count=0;
	// Use this for initialization
	void Start ()
	{
		
		me = gameObject.GetComponent<tk2dSpriteSync>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Cycles to a random colour about every 0.1 s once the sprite sync is found.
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
	// Restores white so the last random colour is not kept.
	me.color=Color.white;
	}
}
