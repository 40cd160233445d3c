using UnityEngine;

public class SonidoEscudo : MonoBehaviour {

	public AudioClip SonidoEscudoBoss;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Plays on every collision, whatever the shield hit.
	/// </summary>
	void OnCollisionEnter(Collision other){
		AudioSource.PlayClipAtPoint(SonidoEscudoBoss, transform.position);
	}
}
