using UnityEngine;
using System.Collections;

public class AnimarStardust : MonoBehaviour {

	private Transform PosDott;
	private GameObject Dott;
	private iTweenPath PathActual;
	private string NombrePath;
	Hashtable HsStarDust = new Hashtable ();

	private bool GuardaDistancia = true; // mientras sea true se espera a que el jugador este cerca antes de animar
	private float DistanciaaGuardar = 80; // distancia en x a la que comienza la animacion

	void Awake(){
		PathActual = gameObject.GetComponent<iTweenPath>();
		NombrePath = PathActual.pathName;

		// Needs an iTweenPath on this object; its named path is followed in local space over 6
		// seconds.
		HsStarDust.Add ("path", iTweenPath.GetPath (NombrePath));
		HsStarDust.Add ("movetopath", true);
		HsStarDust.Add ("islocal", true);
		HsStarDust.Add ("time", 6);
		HsStarDust.Add ("easetype", "linear");
		// iTween calls this by name at the path's end.
		HsStarDust.Add("oncomplete", "DestruirStar");
	}

	// Use this for initialization
	void Start () {
		Dott = GameObject.FindGameObjectWithTag ("Player");
		PosDott = Dott.GetComponent<Transform> ();

	}
	
	// Update is called once per frame
	void Update () {
		if (GuardaDistancia == false) {
			AnimacionStar ();
		} 
		else {
			GuardarDistancia (PosDott);}

	}

	void GuardarDistancia(Transform PosicionDott){
		// Signed x gap only, so it also fires once the player has passed the star.
		if ((gameObject.transform.position - PosicionDott.position).x < DistanciaaGuardar) {
			GuardaDistancia = false;
		}

	}

	void AnimacionStar () {
		iTween.MoveTo (gameObject, HsStarDust);


	}
	void DestruirStar () {
		
		DestroyObject (gameObject);

	}
}
