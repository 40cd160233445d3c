using UnityEngine;

public class ActivarVisible1 : MonoBehaviour {

	ParticleSystem Particulas;
	void Awake ()
	{

		//obtener componente del sistema de particulas
		Particulas=GetComponent<ParticleSystem> ();
	}
	
	void OnBecameVisible ()
	{
		//si las particulas no estan corriendo, comenzar a correr
		if (!Particulas.isPlaying) {

			Particulas.Play();

		}
	}
	
	void OnBecameInvisible ()
	{

		//parar particulas
		Particulas.Stop();

	}
	
}
