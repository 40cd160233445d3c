/*
 * Runs hops for an enemy that shoots at Dot. Once visible it waits TiempoEspera, then each hop
 * eases height with MathFx.Sinerp while tparam runs from 0 to 2, firing once at 1. DelaySalto then
 * waits a second and takes the next height from Altura, and after three hops the sequence stops.
 */
using UnityEngine;
using System.Collections;

public class BoteTween : MonoBehaviour 
{
	private Transform MyTransform;
	public  float Velocidad=-0.01f;
	public  float TiempoEspera = 0.5f;
	public  float TiempoAnimacion=0.8f;
	private float tparam ;
	public  float [] Altura;
	private float ValorY,ValorYAux,ValorRotacion;
	private float ValorYMax;
	public  GameObject Proyectile;
	public  float ProyectileVelocity;
	private bool Started;
	public 	Transform Dot;
	private bool Disparo;
	private int IndiceAltura;
	private tk2dSpriteAnimator AnimacionSprite;
	public AudioClip AudioDisparo;
	public AudioClip ClipStart;
	public bool IsPause;

	void Awake()
	{
		MyTransform = transform;
		ValorYAux = MyTransform.position.y;
		// Altura needs at least one entry here, and the hop cycle reads indexes 0 to 2.
		ValorYMax = ValorYAux + Altura[IndiceAltura];
	}

	void Disparar()
	{
		AudioSource.PlayClipAtPoint(AudioDisparo,MyTransform.position);
		Vector3 DireccionDisparo = MyTransform.position - Dot.position;
		GameObject Proyectil = Instantiate(Proyectile,MyTransform.position,Camera.main.transform.rotation)as GameObject;
		// Horizontal speed is fixed leftward, and the vertical part is the negated height gap to
		// Dot, so the shot drifts toward Dot's height.
		Proyectil.rigidbody.velocity = new Vector2(-ProyectileVelocity,-DireccionDisparo.y);
		DestroyObject(Proyectil,2);
	}


	void Update()
	{
		if(Started && !IsPause)
		{
			tparam += Time.deltaTime*TiempoAnimacion;
			ValorY = MathFx.Sinerp(ValorYAux,ValorYMax+Altura[IndiceAltura],tparam);
			MyTransform.position = new Vector2(MyTransform.position.x+Velocidad,ValorY);

			if(tparam >= 1)
			{
				if(!Disparo)
					Disparar();

				Disparo = true;
			}
			if(tparam >= 2)
			{
				StartCoroutine(DelaySalto());
				Started = false;
				tparam = 0;
				Disparo = false;
			}
		}
	}

	IEnumerator DelaySalto()
	{
		yield return new WaitForSeconds(1);

		// Index 0 becomes 1 and 1 becomes 2, resuming the hops; 2 becomes 3, which the next check
		// turns back to 0 and ends them.
		if(IndiceAltura <= 2)
		{
			Started = true;
			IndiceAltura++;
		}
		if(IndiceAltura > 2)
		{
			Started = false;
			IndiceAltura = 0;
		}
		ValorYMax = ValorYAux + Altura[IndiceAltura];
	}

	void OnBecameVisible()
	{
		AudioSource.PlayClipAtPoint(ClipStart,MyTransform.position);
		enabled = true;
		AnimacionSprite = GetComponent<tk2dSpriteAnimator>();
		AnimacionSprite.Play();
		StartCoroutine(Delay());
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(TiempoEspera);
		Started = true;
	}

	void OnBecameInvisible()
	{
		AnimacionSprite.Stop();
		enabled = false;
	}
}
