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
			ArmasEstado component = this.Arma.GetComponent<ArmasEstado>();
			component.MunicionActual += this.NumeroBalas;
			// Clamps the pickup so ammo never exceeds MunicionTotal; 95 + 10 with total 100 gives
			// 100.
			if (component.MunicionActual > component.MunicionTotal)
			{
				component.MunicionActual = component.MunicionTotal;
			}
			this.GuiMunicion.text = component.MunicionActual.ToString();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	
	private void Update()
	{
	}
	
}
