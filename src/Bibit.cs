/*
 * Enemy that moves left in a sine wave and fires on a fixed interval, aimed at the object tagged
 * Player or straight ahead depending on DirectionalShoot. Start picks the firing mode and a random
 * phase, and the visibility callbacks cache the transforms or cancel firing.
 */
using UnityEngine;

public class Bibit : MonoBehaviour
{
	private float push;
	private Transform PosicionDot;
	public GameObject proyectile;
	private float AuxSpeed;
	private tk2dSpriteAnimator Animacion;
	private Transform MyTransform;
	private float timingOffset;
	public bool DirectionalShoot;								//Si el disparo siguira al jugador o será recto
	
	public AudioClip AudioDisparo;
	public AudioClip ClipStart;
	protected Transform DotTransform;
	
	
	public float Speed = 3;
	public float height = 2;
	public float VariableTiming = 1f;
	public float TimeShoot = 1.7f;
	public float proyectilevelocity = 20f;
	
	void Awake()
	{
	}
    // Use this for initialization
    void Start()
	{
		AuxSpeed = Speed;

        // A random phase between 0 and π/2 keeps copies spawned together from moving in step;
        // VariableTiming scales how much of it is used.
        timingOffset = Random.value * Mathf.PI / 2;
		if(DirectionalShoot)
		{
			InvokeRepeating("DisparoDirigido", TimeShoot,TimeShoot); 			
		}
		
		else
		{
			InvokeRepeating("Disparo", TimeShoot,TimeShoot); 	
		}
		
	}
	
    // Update is called once per frame
    void Update()
	{
		// push is a vertical speed, not a position: with Speed 3 and height 2 it swings between -2
		// and 2 units per second, so the path bobs about 2/3 unit either side.
		push = Mathf.Sin((Time.timeSinceLevelLoad + (timingOffset * VariableTiming)) * Speed) * height;
		
        MyTransform.Translate(new Vector2(-AuxSpeed,push) * Time.deltaTime);

	}
	
#region Funciones de Disparo
	
	
	void DisparoDirigido()
	{
		Vector3 ShootDirection = MyTransform.position - DotTransform.position;
			
		GameObject ProyectileInstanciado = Instantiate(proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		ProyectileInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity, -ShootDirection.y);
		Physics.IgnoreCollision(MyTransform.collider, ProyectileInstanciado.collider);
		Destroy (ProyectileInstanciado, 1.5f);
		
	}
	
	void Disparo()
	{
		GameObject ProyectileInstanciado = Instantiate(proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		ProyectileInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity, 0);
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
		Physics.IgnoreCollision(MyTransform.collider, ProyectileInstanciado.collider);
		Destroy (ProyectileInstanciado, 1.5f);
	}
	
#endregion	
	
	void OnBecameVisible()
	{
		DotTransform = GameObject.FindGameObjectWithTag("Player").transform;
		Animacion = GetComponent<tk2dSpriteAnimator>();
		MyTransform = transform;
		AudioSource.PlayClipAtPoint(ClipStart, MyTransform.position);
		enabled = true;
		Animacion.Play();
	}
	
	void OnBecameInvisible()
	{
		// Firing is scheduled only in Start, so once cancelled here it does not resume if the
		// object becomes visible again.
		if(DirectionalShoot)
		{
			CancelInvoke("DisparoDirigido");
		}
		
		else
		{
			CancelInvoke("Disparo");
		}
		
		AuxSpeed = Speed;
		enabled = false;
	}
	

}
