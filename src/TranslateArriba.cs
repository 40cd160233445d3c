/*
 * Scrolls the object up at Velocidad and fades in over the first second, raising the audio from 0
 * to 1 and lowering the black image's alpha from 1 to 0. After 33 s the fade reverses over one
 * second and then loads EscenaACargar.
 */
using UnityEngine;
using System.Collections;

public class TranslateArriba : MonoBehaviour {
	private Transform MyTransform;
	public float Velocidad;
	private bool Enabled;
	
	
	
	private float tparam;
	public UnityEngine.UI.Image FundidoNegro;
	private bool IsFundidoNegro;
	public AudioSource AudioJuego;
	private int Activo;

	public int EscenaACargar = 2;
	
	private bool IsStart = true;
	private float alpha;

	void Start ()
	{
		
		Activo = PlayerPrefs.GetInt("Creditos");
		
		// On the first run Creditos is not 1, so the inspector value of EscenaACargar is kept and
		// the flag is stored. Later runs force scene 2.
		if( Activo == 1)
		{
			EscenaACargar = 2;
		}
		else
		{
			PlayerPrefs.SetInt("Creditos",1);
		}
		MyTransform = transform;

		Enabled = true;
		StartCoroutine(Delay());

	}
	
	
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(33f);
		IsFundidoNegro = true;
		
	}
	
	
	void Update ()
	{
		if(Enabled)
		{
			MyTransform.Translate(new Vector2(0, Velocidad) * Time.deltaTime);
		}
		
		if(IsStart == true)
		{
			tparam += Time.deltaTime;
			AudioJuego.volume= Mathf.Lerp(0f, 1f, tparam);
			alpha = Mathf.Lerp(1f, 0f, tparam);
			FundidoNegro.color = new Color(FundidoNegro.color.r,FundidoNegro.color.g, FundidoNegro.color.b, alpha);
			if(tparam >= 1)
			{
				// Resetting tparam to 0 lets the closing fade reuse it from the start.
				tparam = 0f;
				IsStart = false;
			}
		}
		
		
		if(IsFundidoNegro == true)
		{
			
			
			tparam += Time.deltaTime;
			AudioJuego.volume= Mathf.Lerp(1f, 0f, tparam);
			alpha = Mathf.Lerp(0f, 1f, tparam);
			FundidoNegro.color = new Color(FundidoNegro.color.r,FundidoNegro.color.g, FundidoNegro.color.b, alpha);
			if(tparam >= 1)
			{
				// Called once the closing fade reaches full black and silence.
				Application.LoadLevel(EscenaACargar);
			}
		}
		
	}
}
