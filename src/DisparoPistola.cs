/*
 * On Fire1, casts a ray up to 1000 units from the main camera along its forward axis and spawns
 * SplashObject at the hit point. If UseRotation is set, the splash is turned so its up axis
 * matches the surface normal.
 */
using System;
using UnityEngine;

public class DisparoPistola : MonoBehaviour
{
	public GameObject SplashObject;
	
	public bool UseRotation;
	
	private void Start()
	{
	}
	
	private void Update()
	{
		RaycastHit raycastHit;
		// Nothing is spawned when the ray hits no collider within range.
		if (Input.GetButtonDown("Fire1") && Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out raycastHit, 1000f))
		{
			Vector3 point = raycastHit.point;
			Quaternion rotation = Quaternion.identity;
			if (this.UseRotation)
			{
				rotation = Quaternion.FromToRotation(Vector3.up, raycastHit.normal);
			}
			UnityEngine.Object.Instantiate(this.SplashObject, point, rotation);
		}
	}
	
}
