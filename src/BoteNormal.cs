/*
 * Slides the object left by a fixed step per frame while easing its height with MathFx.Sinerp,
 * starting once it becomes visible and pausing while off screen.
 */
using UnityEngine;

public class BoteNormal : MonoBehaviour 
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
	private bool Disparo;

	void Awake()
	{
	}

	void Update()
	{
		if(Started)
		{
			tparam += Time.deltaTime*TiempoAnimacion;
			// ValorYMax already adds Altura, so the target is start plus twice Altura: start 1 and
			// Altura 2 give 5.
			ValorY = MathFx.Sinerp(ValorYAux,ValorYMax+Altura,tparam);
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
		Started = true;
		MyTransform = transform;
		ValorYAux = MyTransform.position.y;
		ValorYMax = ValorYAux + Altura;
	}
	void OnBecameInvisible()
	{
		enabled = false;
	}
}
