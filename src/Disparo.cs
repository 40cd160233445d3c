/*
 * When Fire1 is pressed and timeScale is exactly 1, spawns the Arma prefab at PuntoDisparo with
 * the camera's rotation. It then gives the new object an instant speed along its local x axis.
 */
using System;
using UnityEngine;

public class Disparo : MonoBehaviour
{
	public Transform PuntoDisparo;
	
	public GameObject Arma;
	
	public bool Pausa;
	
	public bool PausaGlobal;
	
	private float AceleracionArma = 30f;
	
	private void Start()
	{
		// The speed is read from the prefab's ArmasEstado and replaces the default of 30.
		this.AceleracionArma = this.Arma.GetComponent<ArmasEstado>().Aceleracion;
	}
	
	private void Update()
	{
		if (Input.GetButtonDown("Fire1") && Time.timeScale == 1f)
		{
			GameObject bala = UnityEngine.Object.Instantiate(this.Arma, this.PuntoDisparo.position, Camera.main.transform.rotation) as GameObject;
			// VelocityChange ignores mass, so the bullet's speed along its local x grows by
			// exactly AceleracionArma.
			bala.rigidbody.AddRelativeForce(new Vector3(this.AceleracionArma, 0f, 0f), ForceMode.VelocityChange);
		}
	}
	
}
