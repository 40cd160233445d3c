/*
 * Pauses the main camera's AudioSource when the scene starts, then plays it once an object tagged
 * Player enters this trigger.
 */
using UnityEngine;

public class ActivarSonido : MonoBehaviour
{
	private AudioSource AudioPantalla;
	
	private void Start()
	{
		this.AudioPantalla = Camera.mainCamera.GetComponent<AudioSource>();
		this.AudioPantalla.Pause();
	}
	
	private void Update()
	{
	}
	
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			this.AudioPantalla.Play();
		}
	}
	
}
