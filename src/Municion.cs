/*
 * An ammo pickup. When the Player touches it, it adds NumeroBalas to the Arma prefab's current
 * ammo, caps the result at MunicionTotal, shows the new count in GuiMunicion and destroys itself.
 */
using System;
using UnityEngine;

public class Municion : MonoBehaviour
{
	public GameObject Arma;
	
	public GUIText GuiMunicion;
	
	public int NumeroBalas = 10;
	
	private void Start()
	{
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			ArmasEstado EstadoArma = this.Arma.GetComponent<ArmasEstado>();
			EstadoArma.MunicionActual += this.NumeroBalas;
			// For example, 95 + 10 with a MunicionTotal of 100 is capped to 100.
			if (EstadoArma.MunicionActual > EstadoArma.MunicionTotal)
			{
				EstadoArma.MunicionActual = EstadoArma.MunicionTotal;
			}
			// The label shows the value after the cap.
			this.GuiMunicion.text = EstadoArma.MunicionActual.ToString();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	
	private void Update()
	{
	}
	
}
