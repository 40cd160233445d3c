/*
 * Moves a bullet left along its own axis and, 0.4 s after it becomes visible, spins it for 0.4 s
 * so its path curves.
 */
using UnityEngine;
using System.Collections;

public class BalaBossInterlude : MonoBehaviour
{

	private Transform MyTransform;
	private bool CambiarRecto;
	private bool Rotation;
	private int ValorY;
	
	public float speed = 4;

	public AudioClip ClipStart;
	public bool Isboos;
    // Use this for initialization
    void Start()
	{
    }

    // Update is called once per frame
    void Update()
	{
		if(Rotation)
		{
			// Turns 5 degrees per frame, not per second; because Translate below works in local
			// space, the spin bends the travel direction.
			MyTransform.Rotate(new Vector3(0,0,5));
		}
        
        MyTransform.Translate(new Vector2(-speed, 0) * Time.deltaTime);
    }
	
	IEnumerator CambiarSentido()
	{
		yield return new WaitForSeconds(0.4f);
		Rotation = true;
		yield return new WaitForSeconds(0.4f);
		Rotation = false;
	}
	
	void OnBecameVisible()
	{
		enabled = true;
		MyTransform = transform;
		if(!Isboos)
		{
			AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		}
		
		StartCoroutine(CambiarSentido());
		
	}
	
	void OnBecameInvisible()
	{	
		enabled = false;
	}
}
