/*
 * Once visible, the worm moves along its local x while CambiarSentido, every 0.7 seconds, steps it
 * through up, centre, down, centre and so on. It tilts while up or down and adds vertical speed,
 * and leaving the screen cancels the stepping and stops the animation.
 */
using UnityEngine;

public class Gusano : MonoBehaviour 
{
	private enum Posicion
	{
		Arriba,Abajo,Centro
	}

	public float speed = 5f;
	public float height = 2f;
	private float push;
	public float VariableTiming = 0.15f;
	private bool Arriba;
	private bool Started;
	private Posicion PosicionGusano = Posicion.Centro;
	
	
	
	private Transform MyTransform;
	public Transform[] Waypoints;
	private tk2dSpriteAnimator SpriteEnemigo;
	private int Indice =1;
	
	private bool  SumarIndice = true;
	private float timingOffset,ValorY;
	
	void Start()
	{
		MyTransform = transform;
	}

	void Update()
	{
		if(Started)
		{
			if(PosicionGusano == Posicion.Centro)
			{
				MyTransform.Translate(new Vector2(speed, 0)*Time.deltaTime);
			}
			else
			{
				// Off centre it moves faster in x and at ValorY up or down, along its tilted local
				// axes.
				MyTransform.Translate(new Vector2(speed+5.3f, ValorY)*Time.deltaTime);
			}
		}
	}
	
	
	void CambiarSentido()
	{
		switch(Indice)
		{
		case 1:
			PosicionGusano = Posicion.Arriba;
			iTween.RotateTo(gameObject,iTween.Hash("z",20,"time",0.2f,"easetype","easeinoutsine"));
			ValorY = 11;
			break;
		case 2:
			iTween.RotateTo(gameObject,iTween.Hash("z",0,"time",0.3f,"easetype","easeinoutsine"));
			PosicionGusano = Posicion.Centro;
			break;
		case 3:
			PosicionGusano = Posicion.Abajo;
			iTween.RotateTo(gameObject,iTween.Hash("z",-20,"time",0.2f,"easetype","easeinoutsine"));
			ValorY = -11;
			break;
		}
		
		// Starting from Indice 1, 1 (up) goes to 2 and 2 (centre) to 3. 3 (down) goes to 4, which
		// flips to counting down at 2. Then 2 goes to 1 and 1 to 0, which flips back up at 2.
		if(SumarIndice)
		{
			Indice++;
		}
		else
		{
			Indice--;
		}
		
		if(Indice == 0)
		{
			SumarIndice = true;
			Indice = 2;
		}
		
		if(Indice == 4)
		{
			SumarIndice = false;
			Indice = 2;
		}
	}
	
	void OnBecameVisible()
	{
		enabled = true;
		SpriteEnemigo = GetComponent<tk2dSpriteAnimator>();
		Started = true;
		
		InvokeRepeating("CambiarSentido",0.7f,0.7f);
		
		if(SpriteEnemigo)
		{
			SpriteEnemigo.Play();
		}
	}
	
	void OnBecameInvisible()
	{
		CancelInvoke("CambiarSentido");
		
		if(SpriteEnemigo)
		{
			SpriteEnemigo.Stop();
		}
		enabled = false;
	}
}
