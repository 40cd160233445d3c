/*
 * Drifts the object left at speed units per second while it bobs by height on a sine of time
 * scaled by speed, with a random phase.
 */
using UnityEngine;

public class Oscilacion : MonoBehaviour {

	float push;
	float timingOffset;
	public GameObject ExplosionBurbuja;
	private Transform MyTransform;
	public float speed = 5.0f;
	public float height = 2.0f;

	void Awake()
	{
		MyTransform=transform;
		timingOffset = Random.value * Mathf.PI / 2;
	}

	void Update()
	{
		push = Mathf.Sin((Time.timeSinceLevelLoad + timingOffset) * speed) * height;
		MyTransform.Translate(new Vector2(-speed, push) * Time.deltaTime);
	}
}
