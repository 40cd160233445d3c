/*
 * Plays SonidoHierro at this object's position whenever a non-trigger collision with an object
 * tagged ArmaDot begins.
 */
using UnityEngine;

public class GolpeHierro : MonoBehaviour
{
	public AudioClip SonidoHierro;
	
	private void Start()
	{
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "ArmaDot")
		{
			AudioSource.PlayClipAtPoint(this.SonidoHierro, base.transform.position);
		}
	}
	
}
