using UnityEngine;

public class LlenarCorazon : MonoBehaviour
{
		public DibujadorCorazones ScriptCorazones;
		PoolStardust ScriptPool;
		public bool IsBoss;

		void Awake ()
		{
				// Needs an object named PoolMuerteStardust in the scene at Awake.
				ScriptPool = GameObject.Find ("PoolMuerteStardust").GetComponent<PoolStardust> ();
		}

		void OnTriggerEnter (Collider other)
		{
				//cuando un objeto entra en su collider
				if (other.gameObject.tag == "Player") {

						//llenar vida
						ScriptCorazones.LlenarCorazon ();
						//llamar a explosion de esquivar
						ScriptPool.CrearExplosion (transform.position);

						// Removed after the refill and the burst.
						Destroy (gameObject);
				}
		}


}
