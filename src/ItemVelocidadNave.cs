/*
 * Speed pickup: when the Player-tagged object enters its trigger, the sprite is hidden. Update
 * then eases the ship's Velocidad toward VelocidadFinal and the star particles' start speed toward
 * SpeedFinalParticles.
 */
using UnityEngine;
using System.Collections;

public class ItemVelocidadNave : MonoBehaviour
{
		bool ItemVelocidad;
		bool Particulas;

		public int VelocidadFinal = 60;
		public float SpeedFinalParticles = 7.0f;
		float tparam;
		float SpeedParticles;

		ControlNave ScriptNave;

		public ParticleSystem EstrellasUniverso;

		void Start ()
		{
		 
				ScriptNave = GameObject.FindGameObjectWithTag ("Player").GetComponent<ControlNave> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		
				if (ItemVelocidad) {

						// tparam grows 0.2 per second and also serves as the Lerp weight from the
						// current value. The approach therefore speeds up and lands exactly on the
						// target once tparam reaches 1, after 5 s.
						tparam += Time.deltaTime * 0.2f;
						ScriptNave.Velocidad = Mathf.Lerp (ScriptNave.Velocidad, VelocidadFinal, tparam);

				}

				if (Particulas) {
			
						SpeedParticles = Mathf.Lerp (EstrellasUniverso.startSpeed, SpeedFinalParticles, tparam);
						EstrellasUniverso.startSpeed = SpeedParticles;
				}
		}

		void OnTriggerEnter (Collider other)
		{
		
				if (other.gameObject.tag == "Player") {

						StartCoroutine (Delay ());
				}
		}

		IEnumerator Delay ()
		{

				ItemVelocidad = true;
				//desactivar sprite
				renderer.enabled = false;

				// Clearing first removes the stars already on screen before the system plays
				// again.
				EstrellasUniverso.Clear ();
				Particulas = true;

				EstrellasUniverso.Play ();

		
				yield return null;

		}


}
