/*
 * While D or A is held, ObjetoRotacion turns about z. This object moves under gravity through its
 * CharacterController and jumps on Fire1 if the previous move touched ground.
 */
using UnityEngine;

public class RotarDireccion : MonoBehaviour {
	//script para hacer que la pistola del player rote sobre PosDisparo.
		
		public GameObject ObjetoRotacion;
		public float VelocidadRotacion=30.0f;
		public float VelocidadRotacionInversa=-30.0f;
		public float Velocidad = 6.0f;
		public float VelocidadSalto = 8.0f;
		public float Gravedad = 20.0f;
		Vector3 MoveDirection = Vector3.zero;
		bool grounded=false;
		// Use this for initialization
		void Start () {
		
		}
		
		void FixedUpdate () {
			if (Input.GetKey(KeyCode.D)) {
			// At the default speed of 30, the turn rate is 30 × 0.3 = 9 degrees per second.
			ObjetoRotacion.transform.Rotate( new Vector3(0, 0, (VelocidadRotacion) * Time.deltaTime*0.3f));
			
			}
			if (Input.GetKey(KeyCode.A)) {
			ObjetoRotacion.transform.Rotate( new Vector3(0, 0, (VelocidadRotacionInversa) * Time.deltaTime*0.3f));
			}


			  if (grounded)
			  if (Input.GetButton ("Fire1")){
		       Jump();
		       MoveDirection.y = VelocidadSalto;
		  }
		  
		    MoveDirection.y -= Gravedad * Time.deltaTime;
		    CharacterController Controller=GetComponent<CharacterController>();
		 CollisionFlags Flag = Controller.Move(MoveDirection * Time.deltaTime);
		 // grounded comes from this step's move and decides whether Fire1 can jump on the next
		 // FixedUpdate.
		 grounded = (Flag & CollisionFlags.CollidedBelow) != 0;
		
		}
		void Jump() {
     rigidbody.AddForce(Vector3.up * VelocidadSalto);
 	}
		
		
	}
