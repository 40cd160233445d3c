/*
 * Drifts a meteor-like obstacle left once it has been seen with a positive Velocidad, and keeps
 * moving after it leaves view. Weapon hits play a sound at the camera. Player contact removes a
 * heart and plays the player and weapon hit animations.
 */
using UnityEngine;

public class MeteoritoDiamante : MonoBehaviour {	
		private Transform MyTransform;
		public float Velocidad = 2;
		public float Y;
		public bool Started;
		public AudioClip SonidoDiamante;
		public bool IsVisible;
	
	private void Start (){
		MyTransform = transform;
	}
	
	private void Update (){	
		if (Started){
			// Movement is halved: Velocidad 2 with Y 0 gives about 1 unit per second to the left.
			MyTransform.Translate(new Vector2(-Velocidad,Y) * Time.deltaTime * .5f);
		}
	}
	
	private void OnTriggerEnter (Collider collider){
		if (collider.tag == "ArmaDot"){
			AudioSource.PlayClipAtPoint(SonidoDiamante,Camera.mainCamera.transform.position);
		}
		if (collider.tag == "Player"){
		DibujadorCorazones ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
		var Anim = collider.gameObject.animation;
		var AnimArma = GameObject.Find("ArmaDotMano").animation;
		ScriptCorazones.QuitarCorazon(true);
		Anim.Play();
		AnimArma.Play();
		}
	}
	
	private void OnBecameVisible (){
		enabled = true;
		// A zero or negative Velocidad never sets Started, so the object stays where it is placed.
		if (Velocidad>0){
			Started = true;
		}
		IsVisible = true;
	}
	
	private void OnBecameInvisible (){
		IsVisible = false;
	}
}
