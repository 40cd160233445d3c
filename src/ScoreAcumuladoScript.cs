using UnityEngine;

public class ScoreAcumuladoScript : MonoBehaviour
{
		//tk2d mesh
		public tk2dTextMesh TextoScore;
		private tk2dTextMesh TextoInstanciado;

		private GameObject ObjetoScore;
		//variables enteras
		public int ScoreAcumulado;
	
		private ManejadorNiveles Niveles;



		float _sofar = 0;

		/// <summary>
		/// Static, so it outlives scene loads and records whether a persistent copy already exists.
		/// </summary>
		static bool created = false;

		void Awake ()
		{

				// The first instance persists across scenes. Copies from a reloaded scene destroy
				// themselves, so only one score is kept.
				if (!created) {
						// this is the first instance - make it persist
						DontDestroyOnLoad (gameObject);
						created = true;
				} else {
						// this must be a duplicate from a scene reload - DESTROY!
						Destroy (gameObject);
				}



		}


		void OnLevelWasLoaded (int level)
		{
			
				// Scene index 1 starts a new game, so the score is zeroed before being handed to
				// ManejadorNiveles below.
				if (level == 1) {
						//si se inicia el juego se reinicia el score
						ReiniciarScore ();
				}

				if (GameObject.FindGameObjectWithTag ("Niveles")) {
						//sumar score anterior
			
						Niveles = GameObject.FindGameObjectWithTag ("Niveles").GetComponent<ManejadorNiveles> ();
						//subir puntuacion y nivle de victoria

						Niveles.SubirPuntuacion (ScoreAcumulado);			
				}

		}


		public void ReiniciarScore ()
		{
				//colocar score en 0
				ScoreAcumulado = 0;
		}


		public void AcumularScore (int ScoreRecibido, Vector3 Position)
		{

				ScoreAcumulado += ScoreRecibido;

				//instantiate (crea objetos en un lugar determinado)
				//(object)cast objeto
				ObjetoScore = Instantiate (TextoScore.gameObject, new Vector2 (Position.x - 1.3f, Position.y), Camera.mainCamera.transform.rotation) as GameObject;

				TextoInstanciado = ObjetoScore.GetComponent<tk2dTextMesh> ();

				TextoInstanciado.text = ScoreRecibido.ToString ();

				TextoInstanciado.renderer.enabled = true;
				TextoInstanciado.Commit ();


				// Niveles is set only once a scene with a Niveles-tagged object has loaded. Before
				// that the total still grows but is not passed on.
				if (Niveles) {			
						Niveles.SubirPuntuacion (ScoreAcumulado);			
				}



		}
}
