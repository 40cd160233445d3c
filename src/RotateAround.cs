using UnityEngine;

/// <summary>
/// Enemy that circles ObjectAround until attacking, then moves toward the player's Y.
/// </summary>
public class RotateAround : MonoBehaviour {
	
	public bool Attack;
	private Transform MyTransform;

	public GameObject ObjectAround;
	public float VelocidadRotacion=10f;
	public float VelocidadMosca=1f;

	private tk2dSpriteAnimator AnimacionSprite;


	public float VariacionDeltaTime=1;
	
	public bool IsMeteorito=false;

	private Transform Target;
	
	void Awake () {
		// Assigned here too, since FixedUpdate can run before the object is first seen.
		MyTransform=transform;
	}

	void OnBecameVisible () {
		enabled = true;
		MyTransform=transform;
		
		if(IsMeteorito==false){
		AnimacionSprite=GetComponent<tk2dSpriteAnimator>();
		AnimacionSprite.Play();
		}
		
		Target=GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

	}
	void OnBecameInvisible () {

		if (!IsMeteorito)
		{
		AnimacionSprite.Stop();
		}
		enabled=false;
	}
	
	void FixedUpdate () {
		

				
		// Circling needs ObjectAround; without it, or once Attack is set, the enemy chases the
		// player if a target was found.
		if(Attack==false && ObjectAround){

		//Círculo de mosca que escupe vuelta a la izquierda

		MyTransform.RotateAround (ObjectAround.transform.position, new Vector3(0,0,1),100*Time.deltaTime*VariacionDeltaTime);

		//Ajustar rotación y que no rote la mosca en BURRO
		MyTransform.rotation = new Quaternion(0,0,0,0);

		}

		else if(Target){
				
			//Jugador apuntando a donde esté el jugador	
		
			Vector3 Distancia, PosicionMosca=new Vector2(MyTransform.position.x,MyTransform.position.y);
			
		
			// Translate by -Distancia.y closes the vertical gap in proportion to its size, while X moves
			// at a fixed 5 × VelocidadMosca.
			Distancia=PosicionMosca-Target.position;
			
		
			//Acercarse la mosca al jugador en Y
			MyTransform.Translate(new Vector2(VelocidadMosca*5,-Distancia.y)*Time.deltaTime);
			
			
		}
	}

		public void ActivarAtaque(){

		Attack=true;
			
		}

}
