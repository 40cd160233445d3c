using UnityEngine;

public class DestruirMoneda : MonoBehaviour {

	public AudioClip Sonido;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The clip is played at the coin's position, so it outlives the coin.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="Player"){
			//Reproduzco el sonido al coger la moneda
			AudioSource.PlayClipAtPoint(Sonido, transform.position);
			Destroy(gameObject);
		}
	}
}
