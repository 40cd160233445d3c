using UnityEngine;

/// <summary>
/// The camera follows only the player's x. Its y stays at 2 and its z at DistanciaJugador, and
/// Izquierda sets the x offset.
/// </summary>
public class ScrollAutomaticoNuevo : MonoBehaviour {
	Transform Target;
	public bool Interlude;
	float Izquierda=17f;
	public float DistanciaJugador;
	Vector3 Target2;
	Transform MyTransform;
	bool Desacelerar;
	float tparam=0f;
	float IzquierdaInicial;
	// Use this for initialization
	void Start () 
	{
		
		MyTransform = transform;
		Target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		// The x offset is 22 on iPhone5, 16 in iPad interludes, and 17 otherwise.
		if(Platforms.platform==Platform.iPhone5){
			Izquierda=22f;
		}
		if(Platforms.platform==Platform.iPad || Platforms.platform==Platform.iPadRetina ){
			if(Interlude){
			Izquierda=16f;
			}
		}
	}
	// Update is called once per frame
	void LateUpdate ()
	{
		
		Target2=new Vector3(Target.position.x,0,0);
		MyTransform.position = (Target2+new Vector3(Izquierda, 2f, DistanciaJugador));
		if(Desacelerar){
			tparam +=Time.deltaTime * 0.4f;//velocidad de la camara que transiciona a la izquierda. Por defecto 0.4
		// At 0.4 per second the offset goes from where it was to -30 in 2.5 s, and Lerp holds it at -30.
		Izquierda=Mathf.Lerp(IzquierdaInicial,-30.0f,tparam);
		}
	}
	
	public void CambiarIzquierda(){
		Desacelerar=true;
		IzquierdaInicial=Izquierda;
		tparam=0;
	}
}
