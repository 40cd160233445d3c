using UnityEngine;
using System.Collections;

public class TranslateRotate : MonoBehaviour {

	private Transform MyTransform;
	// Velocidad personaje
	public float Speed;
	//Tiempo que tarda en activarse desde que el objeto aparece por la derecha de la pantalla
	public float Delay;
	private bool IsStart;
	public float Grados=-70;
	
	/// <summary>
	/// Motion starts only Delay seconds after the object first becomes visible.
	/// </summary>
	IEnumerator HacerDelay()
	{    
		yield return new WaitForSeconds(Delay);
		IsStart=true;
	}

	// Update is called once per frame
	void Update () {
		if(IsStart)
		{
			MyTransform.Translate(new Vector2(Speed, 0f) * Time.deltaTime);
			MyTransform.Rotate(new Vector3(0, 0, Grados) * Time.deltaTime);
		}
	}
	/// <summary>
	/// MyTransform is cached here, so Update must not run before the object has been seen once.
	/// </summary>
	void OnBecameVisible()
	{
		
		enabled=true;
		MyTransform=transform;	
		// Each new visibility starts another coroutine; IsStart is never reset, so later
		// reappearances move at once.
		StartCoroutine(HacerDelay());

	}
	void OnBecameInvisible()
	{
		enabled=false;
		
	}
}
