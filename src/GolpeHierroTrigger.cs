/*
 * When an object tagged ArmaDot enters this trigger, plays SonidoHierro at this object's position
 * and destroys the entering object.
 */
using System;
using UnityEngine;

public class GolpeHierroTrigger : MonoBehaviour
{
	public AudioClip SonidoHierro;
	
	private void Start()
	{
	}
	
	private void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "ArmaDot")
		{
			AudioSource.PlayClipAtPoint(this.SonidoHierro, base.transform.position);
			UnityEngine.Object.DestroyObject(collision.gameObject);
		}
	}
	
}
