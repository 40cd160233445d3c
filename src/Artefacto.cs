/*
 * Turret that fires a projectile every TimeShoot seconds while its renderer is on screen, starting
 * 0.4 s after it appears. The repeating invoke starts when it becomes visible and is cancelled
 * when it leaves view.
 */
using UnityEngine;

public class Artefacto : MonoBehaviour 
{
	private float push;
	private Transform PosicionDot;
	public GameObject proyectile;
	private Transform MyTransform;
	private float timingOffset;
	
	public bool DirectionalShoot;								//Si el disparo siguira al jugador o será recto
	public Transform DotTransform;
	
	public AudioClip AudioDisparo;
	
	public float TimeShoot = 1.7f;
	public float proyectilevelocity = 20f;
	
	
	void Awake()
	{
		MyTransform = transform;
	}
	

	void OnBecameVisible()
	{
		enabled = true;
		
		InvokeRepeating("DisparoDirigido",0.4f,TimeShoot);
	}
	

	
#region Funciones de Disparo
	
	
	void DisparoDirigido()
	{
		AudioSource.PlayClipAtPoint(AudioDisparo, MyTransform.position);
		
		Vector3 ShootDirection = MyTransform.position - DotTransform.position;
			
		GameObject ProyectileInstanciado = Instantiate(proyectile, MyTransform.position,Camera.main.transform.rotation) as GameObject;
		// The vertical speed is DotTransform's height minus this object's, so a target 3 units
		// above gives a y velocity of 3 while x stays fixed.
		ProyectileInstanciado.rigidbody.velocity = new Vector2(-proyectilevelocity, -ShootDirection.y);
		Physics.IgnoreCollision(MyTransform.collider, ProyectileInstanciado.collider);
		Destroy (ProyectileInstanciado, 2.5f);
		
	}
	

	
#endregion	
	
	void OnBecameInvisible()
	{
		CancelInvoke("DisparoDirigido");

		
		enabled = false;
	}
}
