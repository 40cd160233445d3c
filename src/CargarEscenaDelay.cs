/*
 * Fades the FundidoNegro overlay out of black at scene start. After TiempoDelay it fades back to
 * black and loads NivelACargar, saving the index and, for four listed indices, a level name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CargarEscenaDelay : MonoBehaviour {
	
	public int NivelACargar;
	private bool Fundido;
	private float tparam;
	public Image FundidoNegro;
	private bool Apagado;
	private float alpha;
	protected string NombreNivel =string.Empty;
	protected Dictionary <int,string> NivelesNombre = new Dictionary <int,string> ();
	public float TiempoDelay= 0.5f;
	
	// Use this for initialization

	void Start () {
		// The coroutine runs up to its first yield here, so Fundido is already true before the
		// first Update.
		StartCoroutine(Delay());

		
		NivelesNombre.Add(4,"Nivel101");
		NivelesNombre.Add(10,"Nivel201");
		NivelesNombre.Add(16,"Nivel301");
		NivelesNombre.Add(26,"Nivel401");
	}


	
	IEnumerator Delay(){
		Fundido=true;	
		yield return new WaitForSeconds(TiempoDelay);
		Apagado=true;
	}


	void Update () {
	
		if (Fundido) {
			tparam+=Time.deltaTime*1.2f;
			alpha = Mathf.Lerp (1.0f, 0.0f, tparam);
			FundidoNegro.color = new Color (FundidoNegro.color.r, FundidoNegro.color.g, FundidoNegro.color.b, alpha);
			if(tparam >= 1){
				// Reset so the fade-out, which waits for this fade, starts from zero.
				tparam=0;
				Fundido=false;
			}
		}



		else if (Apagado) {
			// This is an else branch, so the fade-out waits for the fade-in to finish. At 1.2 per
			// second the fade-in lasts about 0.83 s, longer than the default 0.5 s delay.
			tparam+=Time.deltaTime * 1.2f;
			alpha = Mathf.Lerp (0.0f, 1.0f, tparam);
			FundidoNegro.color = new Color (FundidoNegro.color.r, FundidoNegro.color.g, FundidoNegro.color.b, alpha);
			
			if(tparam >= 1){
				
				Apagado=false;
				PlayerPrefs.SetInt("NivelACargar",NivelACargar);

				if(NivelesNombre.ContainsKey(NivelACargar))
				{	
					NombreNivel= NivelesNombre[NivelACargar];
				}
				// Indices missing from the table write whatever NombreNivel already holds.
				PlayerPrefs.SetString("NivelActual",NombreNivel);

				Application.LoadLevel(NivelACargar);
		
		}
	}
	}

}
