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
	/// The clip is played on this object's own AudioSource, which goes away with the object.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="Player"){
			//Reproduzco el sonido al coger la moneda
			audio.clip = Sonido;
			audio.Stop();
			audio.Play();
			Destroy(gameObject);
		}
	}
}
