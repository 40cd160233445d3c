using UnityEngine;
using UnityEngine.UI;

public class IniciarNiveles : MonoBehaviour {

	private bool PrimeraVez;
	public Image FundidoNegro;
	private bool Fundido = true;
	private float tparam;

	void Awake(){

	}
	// Use this for initialization
	void Start () {
		if (Fundido){
			// ignoreTimeScale is true, so the 1 s fade still runs when Time.timeScale is 0.
			FundidoNegro.CrossFadeAlpha(0f, 1f, true);
		}

	}
	
	// Update is called once per frame
	void Update () {

	}
}
