/*
 * Flies a boss left, alternating straight flight with diagonal legs. The vertical speeds come from
 * ValoresBlanco in order rather than at random. Movement and the 0.5 s CambiarSentido repeat begin
 * 1.3 s after the object becomes visible. Touching an object tagged Suelo forces straight flight.
 */
using UnityEngine;
using System.Collections;

public class PruebaBoss : MonoBehaviour {
	
	public float speed = 4f;
	private Transform MyTransform;
	private bool Recto = true;
	private bool CambiarRecto;
	public AudioClip ClipStart;
	private int Indice;





	private float[] ValoresBlanco = new float[]{-4,6,-4,6,6,-8,5,-8,7,-6};
	private float ValorY;

	void Start ()
	{
	}

	/// <summary>
	/// Fills the first 10 entries of ArrayFinal with picks from the first five entries of
	/// ArrayValores. A pick equal to the previous index moves down one, or up when it is 0, so
	/// consecutive picks never share an index. AuxValor starts at 7, outside 0–4, so the first pick
	/// is never moved.
	/// </summary>
	void RandomizeArray(float[] ArrayValores, float[] ArrayFinal)
	{
		int j = 0;
		int Valor = 0;
		int AuxValor = 7;		
		for (int i = 0; i < 10; i++)
		{
			Valor = Random.Range(0,5);
			if(Valor == AuxValor)
			{
				if(AuxValor > 0)
				{
					Valor--;
				}
				else
				{
					Valor++;
				}
			}
			ArrayFinal[j] = ArrayValores[Valor];
			j++;
			AuxValor = Valor;
		}

	}


	void FixedUpdate ()
	{
		if(Recto)
		{
			MyTransform.Translate(new Vector2(-1,0) * speed * Time.deltaTime);
			CambiarRecto = true;		
		}
		else
		{
			// Only x is scaled by speed, so ValorY is used directly as the vertical speed.
			MyTransform.Translate(new Vector2(-1*speed,ValorY) * Time.deltaTime);
			CambiarRecto = false;
		}
	}



	void CambiarSentido()
	{
		if(CambiarRecto)
		{
			Recto = false;
			ValorY = ValoresBlanco[Indice];
			Indice++;
			// Wraps after the tenth entry, so the legs run -4, 6, … -6 and then start over.
			if(Indice == 10)
			{
				Indice = 0;
			}			
		}
		else
		{
			Recto = true;	
		}
	}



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
		StartCoroutine(Delay());
	}


	IEnumerator Delay()
	{
		yield return new WaitForSeconds(1.3f);
		// A later sight starts this again, so the earlier repeat is replaced rather than doubled.
		CancelInvoke("CambiarSentido");
		InvokeRepeating("CambiarSentido",0.5f,0.5f);
		this.enabled = true;
		MyTransform = transform;
	}
	
	void OnBecameInvisible()
	{
		this.enabled = false;
	}
}
