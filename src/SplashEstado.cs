/*
 * A splash effect. Its scale grows smoothly from the starting size toward ScaleMag, and it
 * destroys itself TimeToDestruy seconds after Start.
 */
using System;
using UnityEngine;

public class SplashEstado : MonoBehaviour
{
	public float SmoothTime = 0.2f;
	
	public float TimeToDestruy = 0.5f;
	
	public Vector3 ScaleMag = new Vector3(3f, 3f, 3f);
	
	private Transform MyTransform;
	
	/// <summary>
	/// Each axis starts with a speed of 0.3 rather than zero, so growth begins at once. SmoothDamp
	/// updates these speeds by ref every frame.
	/// </summary>
	private Vector3 Velocity = new Vector3(0.3f, 0.3f, 0.3f);
	
	private Vector3 NewScale;
	
	private void Start()
	{
		// NewScale starts from the prefab's own scale and is carried across frames as the value
		// being smoothed.
		this.NewScale = base.transform.localScale;
		// With the defaults, the splash lives 0.5 s. That is long enough to get close to ScaleMag
		// with a SmoothTime of 0.2.
		UnityEngine.Object.Destroy(base.gameObject, this.TimeToDestruy);
		this.MyTransform = base.transform;
	}
	
	private void Update()
	{
		// Each axis keeps its own velocity in Velocity.
		this.NewScale.x = Mathf.SmoothDamp(this.NewScale.x, this.ScaleMag.x, ref this.Velocity.x, this.SmoothTime);
		this.NewScale.y = Mathf.SmoothDamp(this.NewScale.y, this.ScaleMag.y, ref this.Velocity.y, this.SmoothTime);
		this.NewScale.z = Mathf.SmoothDamp(this.NewScale.z, this.ScaleMag.z, ref this.Velocity.z, this.SmoothTime);
		this.MyTransform.localScale = this.NewScale;
	}
	
}
