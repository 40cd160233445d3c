/*
 * After ActivarGusano is called, each frame sets y to -6 plus a PingPong between 0 and
 * zigZagDistance, forces z to 0, and then moves the object right by movementSpeed.
 */
using UnityEngine;

public class MoverGusano : MonoBehaviour {
	
	public float movementSpeed   = 3.0f;
	public float zigZagSpeed     = 2.0f;
	public float zigZagDistance  = 2.0f;
	public GameObject Proyectile;
	public float Proyectilevelocity;
	public Transform PuntoDisparoArriba;
	public Transform PuntoDisparoAbajo;
	public AudioClip ClipDisparo;
	public GameObject Gusano; 		
	
	private float _startYposition;   
	private Transform _transform;            
	private bool Started;
	public Transform DotTransform;
	
	
	void Awake()
	{
		_transform = transform; 
	}
	
	public void ActivarGusano()
	{
		Started = true;
		_startYposition = -6;
	}
	
	void Update()
	{
		if(Started)
		{
			// With zigZagSpeed 2 and zigZagDistance 2, y rises from -6 to -4 and falls back once
			// every 2 seconds.
			_transform.position = new Vector3(
				_transform.position.x,
				_startYposition + Mathf.PingPong(Time.time * zigZagSpeed, zigZagDistance),
				0);
			
			_transform.Translate(Time.deltaTime * movementSpeed, 0, 0);
		}
	}	
	
	/// <summary>
	/// Destroys the Gusano object once this one leaves view.
	/// </summary>
	void OnBecameInvisible()
	{
		DestroyObject(Gusano);
	}

}
