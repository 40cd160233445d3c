/*
 * Flies an enemy left in FixedUpdate, switching between straight flight and a diagonal leg whose
 * vertical speed is picked at random from -5 or 5. CambiarSentido runs every 0.5 s while the
 * object is visible. It reads CambiarRecto, which FixedUpdate sets from the mode it last ran, and
 * flips the mode.
 */
using UnityEngine;

public class Mosquito : MonoBehaviour 
{
	public float speed = 4f;
	private Transform MyTransform;
	private bool Recto = true;
	private bool CambiarRecto;
	private int[] randomY = new int[]{-5,5};
	private tk2dSpriteAnimator AnimacionSprite;
	private int ValorY;
	public AudioClip ClipStart;

	public bool Isboos;


	void FixedUpdate ()
	{
		if(Recto)
		{
			MyTransform.Translate(new Vector2(-1,0) * speed * Time.deltaTime);
			CambiarRecto = true;		
		}
		else
		{
			// Only x is scaled by speed, so ValorY is the vertical speed as is: 5 gives 5 units
			// per second.
			MyTransform.Translate(new Vector2(-1*speed,ValorY) * Time.deltaTime);
			CambiarRecto = false;
		}

	}

	void CambiarSentido()
	{
		if(CambiarRecto)
		{
			Recto = false;
			ValorY = randomY[Random.Range(0,randomY.Length)];			
		}
		else
		{
			Recto = true;	
		}
	}

	/// <summary>
	/// Staying in contact with a Suelo object forces straight flight and clears the vertical speed
	/// each physics step.
	/// </summary>
	void OnTriggerStay(Collider collider)
	{
		if(collider.gameObject.tag == "Suelo")
		{
			Recto = true;
			ValorY = 0;
		}

	}

	void OnBecameVisible()
	{
		AnimacionSprite = GetComponent<tk2dSpriteAnimator>();
		this.enabled = true;
		AnimacionSprite.Play();
		MyTransform = transform;
		if(Isboos == false)
		{
			AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		}
		InvokeRepeating("CambiarSentido",0.5f,0.5f);
	}
	
	void OnBecameInvisible()
	{
		CancelInvoke("CambiarSentido");
		AnimacionSprite.Stop();
		this.enabled = false;
	}
}
