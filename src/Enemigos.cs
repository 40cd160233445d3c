using UnityEngine;

public class Enemigos : MonoBehaviour 
{

	public bool isChasing; //is the cube chasing the player
	private Transform Dot;
	public bool Espejo;

	//Used for moving enemy
	public float speed = 6.0F;

	//Is the enemy shooting
	public bool isshooting;

	//If the enemy stops when he shoot
	public bool stopswhenshoot;

	//If the enemy shoots a directional shot
	public bool directionaloraccurateshot;

	//Projectile
	public GameObject proyectile;
	 
	//How much time it waits to shoot
	public float timenoshoot = 0.5f;
	public Transform PuntoDisparo;

	//Velocity of the projectile
	public float proyectilevelocity = 10F;

	//If it stops, how much time it wont move
	public float stopswhenshoottime = 1f;

	//Sets the shooting distance, if the target from player is this distance
	public float shootingdistance;

	//Auxiliary varibles
	private int chaseorpatrolprevious;
	private float timewithoutshoot;
	private float timestoppedwhenshoot;
	private GameObject Proyectile;

	//Animacion por path
	public float TiempoPath = 12f;
	public bool ActivarPath;
	public string AnimacionPath = "linear";
	public string TipoLoop = "Default";

	private bool MeteoritoActivo;


	void Awake()
	{
	}

	void Start()
	{
		Dot = GameObject.FindGameObjectWithTag("Player").transform;
	}

	/// <summary>
	/// The three behaviours are independent flags and can run together.
	/// </summary>
	void FixedUpdate () 
	{
		if(isChasing){
			Chasing(Dot);
		}

		if(isshooting){
			EvaluarDisparo(Dot);
		}

		if(Espejo)
		{
			MoverEspejo(Dot);
		}
	}

	void EvaluarDisparo(Transform PosicionDot)
	{
		// This points from Dot to the enemy, so the shots negate its y to aim at the player.
		Vector3 DireccionDisparo = transform.position - PosicionDot.transform.position;
		//First condition is for enemies which stop when they shoot, and the second one its for the ones to dont stop
		if(stopswhenshoot)
		{
			// Shoot only when the stop timer is idle. The timer then runs until stopswhenshoottime
			// and returns to 0. It advances by two frame steps in the shot frame.
			if(timestoppedwhenshoot == 0 && (Vector3.Distance(PosicionDot.transform.position,transform.position) <= shootingdistance) )
			{
				if(directionaloraccurateshot){
					Disparo (DireccionDisparo);
				}
				else
				{
					Disparo ();
				}

				timestoppedwhenshoot += Time.deltaTime;
			}

			if(timestoppedwhenshoot > 0)
			{
				timestoppedwhenshoot += Time.deltaTime;
			}

			if(timestoppedwhenshoot >= stopswhenshoottime)
			{
				timestoppedwhenshoot = 0;    
			}

		}
		else if(!stopswhenshoot && Vector3.Distance(PosicionDot.transform.position,transform.position) <= shootingdistance)
		{
			// The wait only accumulates while the player is in range, and it keeps its value when
			// the player leaves.
			timewithoutshoot += Time.deltaTime;

			if(timewithoutshoot >= timenoshoot)
			{
				if(directionaloraccurateshot)
				{
					Disparo(DireccionDisparo);
				}
				else
				{
					Disparo();
				}
				timewithoutshoot = 0;
			}
		}

	}

	void MoverEspejo(Transform PosicionDot)
	{
		Vector3 Distancia = transform.position - PosicionDot.position;
		// Move right at speed while steering vertically toward Dot's height.
		rigidbody.velocity = new Vector3(speed,-Distancia.y,0);
	}

	void Disparo()
	{
		Proyectile = Instantiate(proyectile,transform.position,Camera.main.transform.rotation)as GameObject;
		// The straight shot uses speed, not proyectilevelocity.
		Proyectile.rigidbody.velocity = new Vector3(-speed,0,0);
		// This uses the root's collider, so the root object needs a collider.
		Physics.IgnoreCollision(transform.root.collider,Proyectile.collider);
	}

	void Disparo(Vector3 direction)
	{
		Proyectile = Instantiate(proyectile,PuntoDisparo.transform.position,Camera.main.transform.rotation)as GameObject;
		Proyectile.rigidbody.velocity = new Vector3(-proyectilevelocity,-direction.y,0);
		// A velocity change of length 1 is added on top of the aimed velocity.
		Proyectile.rigidbody.AddRelativeForce(direction.normalized,ForceMode.VelocityChange);
		Physics.IgnoreCollision(transform.collider,Proyectile.collider);
		DestroyObject(Proyectile,1.5F);
	}

	void Chasing (Transform target)
	{
		Vector3 Distancia = transform.position - target.position;

		// Translate is in local space. The vertical rate equals the height gap: a gap of 3 moves 3
		// units per second toward the target.
		transform.Translate(new Vector3(-speed,-Distancia.y,0)*Time.deltaTime);
	}

	void MoverPath()
	{
		iTweenPath path = gameObject.GetComponent<iTweenPath>();
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath(path.pathName),"movetopath",true,"time",TiempoPath,"looptype",TipoLoop,"easetype",AnimacionPath));
		// Clearing the flag means the path starts only on the first visibility.
		ActivarPath = false;
	}

	void OnBecameVisible()
	{
		enabled = true;
		if(ActivarPath)
		{
			MoverPath();
		}
	
		// Meteors hand off to ActivarRotacion. Every other enemy must have a tk2dAnimatedSprite.
		if(gameObject.tag == "Meteorito" || gameObject.tag == "MeteoritoDiamante")
		{
			SendMessage("ActivarRotacion",SendMessageOptions.DontRequireReceiver);
			MeteoritoActivo = true;
		}
		else
		{
			GetComponent<tk2dAnimatedSprite>().Play();
		}
	}
	void OnBecameInvisible()
	{
		// Meteor sprites are never paused here.
		if(!MeteoritoActivo)
		{
			GetComponent<tk2dAnimatedSprite>().Pause();
		}
		enabled = false;
	}
}
