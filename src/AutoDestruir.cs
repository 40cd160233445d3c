using UnityEngine;

public class AutoDestruir : MonoBehaviour {

	public bool IsLuz;
	public float nTime=1.0f;
	// Use this for initialization
	void Start () {
		// Schedules destruction after nTime seconds; the object rises at 3 units/s until then
		// unless IsLuz.
		Destruir();
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsLuz)
		{
			transform.Translate(new Vector2(0f, 3.0f) * Time.deltaTime);
		}
	}

	void Destruir()
	{
		Destroy(gameObject,nTime);
	}
}
