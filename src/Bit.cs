/*
 * Enemy that moves left at speed while bobbing on a sine wave, running only while on screen.
 */
using UnityEngine;

public class Bit : MonoBehaviour
{
	private float push;
	private float AuxSpeed;
	private Transform MyTransform;
	private tk2dSpriteAnimator SpriteEnemigo;
	private float timingOffset;
	public AudioClip ClipStart;
	
	public float speed = 5;
	public float height = 2;
	
	
    
	// Use this for initialization
    void Start()
	{
        timingOffset = Mathf.PI/4;
    }

    // Update is called once per frame
    void Update()
	{
		// With speed 5 the angular rate is 5·π/4, a period of 1.6 s; push is a vertical speed, so
		// height sets the bob rate, not its size.
		push = Mathf.Sin(Time.timeSinceLevelLoad * timingOffset * speed) * height;
		
        MyTransform.Translate(new Vector2(-AuxSpeed,push) * Time.deltaTime);
	}

	void OnBecameVisible()
	{
		SpriteEnemigo = GetComponent<tk2dSpriteAnimator>();
		AuxSpeed = speed;
		enabled = true;
		MyTransform = transform;
		if(ClipStart)
		{
			AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		}
		
		

		if(SpriteEnemigo)
		{
			SpriteEnemigo.Play();
		}
		
		
	}
	
	void OnBecameInvisible()
	{
		AuxSpeed = 0;
		if(SpriteEnemigo)
		{
			SpriteEnemigo.Stop();
		}
		enabled = false;
	}
}
