/*
 * Slides the object left by a fixed step per frame while easing its height from the start to start
 * plus Altura with MathFx.Hermite, with tparam looping from 0 to 2. It pauses on IsPause,
 * IsRevivir or a zero time scale and starts after a delay once visible.
 */
using UnityEngine;
using System.Collections;

public class HermiteTween : MonoBehaviour 
{
	private Transform MyTransform;
	public  float Velocidad=-0.01f;
	public  float TiempoEspera = 0.5f;
	public  float TiempoAnimacion=0.8f;
	private float tparam ;
	public  float Altura;
	private float ValorY,ValorYAux,ValorRotacion;
	private float ValorYMax;
	private bool Started;
	public bool IsPause;
	public bool IsIpad;
	public bool IsRevivir;

	void Awake()
	{
		MyTransform = transform;
		ValorYAux = MyTransform.position.y;
		ValorYMax = ValorYAux + Altura;
	}

	void Update()
	{
		if(Started && !IsPause && Time.timeScale > 0 && !IsRevivir)
		{
			tparam += Time.deltaTime*TiempoAnimacion;
			ValorY = MathFx.Hermite(ValorYAux,ValorYMax,tparam);
			MyTransform.position = new Vector2(MyTransform.position.x+Velocidad,ValorY);

			if(tparam >= 2)
			{
				tparam = 0;
			}
		}
	}

	void OnBecameVisible()
	{
		enabled = true;
		GetComponent<ExplosionRevivir>().EnPantalla = true;
		StartCoroutine(Delay());
	}
	IEnumerator Delay()
	{
		// The wait grows each time the object becomes visible: 0.5 waits 0.6 seconds the first
		// time and 0.7 the next.
		TiempoEspera+= 0.1f;
		// The wait is skipped only when the platform is iPad and IsIpad is set.
		if(!(Platforms.platform == Platform.iPad) || !IsIpad)
		{
			yield return new WaitForSeconds(TiempoEspera);
		}
		Started = true;
	}
	void OnBecameInvisible()
	{
		enabled = false;
	}
}
