/*
 * Once ActivarRandom is called, gives the synced tk2d sprite a new random colour about every 0.1
 * seconds, with each channel between 0.1 and 0.9. The sprite is reset to white when the component
 * is disabled.
 */
using UnityEngine;

public class RandomizeColorColaGusano : MonoBehaviour
{
	
	private tk2dSpriteSync me;
	private float count=0;
	public bool Started;
	// Use this for initialization
	void Start ()
	{
		
		me = gameObject.GetComponent<tk2dSpriteSync>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Started && me!=null)
		{
			count+=Time.deltaTime;
			if(count>0.1f){
				count=0;
				me.color=new Color(Random.Range(0.1f,0.9f),Random.Range(0.1f,0.9f),Random.Range(0.1f,0.9f));
			}
		}
		
	}
	
	public void ActivarRandom()
	{
	Started = true;
	}
	
	
	void OnDisable()
	{
		me.color=Color.white;
	}
}
