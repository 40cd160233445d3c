using UnityEngine;

public class ActivarSonidoVisible : MonoBehaviour 
{
private AudioSource AudioRayo;

	void OnBecameVisible () 
	{		
		gameObject.tag = "Rayo"; //para que pueda atravesarlo sin hacerle daño
		AudioRayo = GetComponent<AudioSource>();
		AudioRayo.Play();
	}
	
	/// <summary>
	/// AudioRayo is set only in OnBecameVisible, so this relies on that having run first.
	/// </summary>
	void OnBecameInvisible () 
	{
		gameObject.tag = "Enemigo"; //vuelve a hacerlo matable
		AudioRayo.Stop(); 
	}
}
