/*
 * Collectible crown that flies right at a fixed x-speed of 10 while bobbing on a sine wave, and
 * destroys itself once it leaves the camera view. When the player touches it, it spawns effects,
 * adds 500 score, plays a clip and sets its level's flag in the "DatosCorona" bool array.
 */
using UnityEngine;

public class Corona : MonoBehaviour {

	public int NivelGuardarDatos;
	float push;
	float timingOffset;
	public float speed = 16.0f;
	public float height = 12.0f;
	public GameObject ExplosionBurbuja;
	private Transform MyTransform;
	private Rigidbody MyRigidbody;
	public AudioClip ClipCorona;
	public ParticleSystem Particulas;
	private ScoreAcumuladoScript ScriptScore;


	void Awake()
	{
		MyTransform=transform;
		// A random phase in [0, π/2) keeps several crowns from bobbing in step.
		timingOffset = Random.value * Mathf.PI / 2;
		ScriptScore=GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
	}


	void OnBecameVisible()
	{
    	enabled = true;
		MyRigidbody = rigidbody;
	}
	void OnBecameInvisible()
	{
		DestroyObject(gameObject);
	}

	void FixedUpdate()
	{
		// With height 12 the vertical velocity swings between -12 and 12, and the doubled time
		// gives a period of π seconds.
		push = Mathf.Sin((Time.timeSinceLevelLoad + timingOffset) * 2.0f) * height;
		MyRigidbody.velocity=new Vector2(10.0f,push);
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag=="Player")
		{
			bool[] BoolData=new bool[20];
			BoolData=PlayerPrefsX.GetBoolArray("DatosCorona");
			ParticleSystem ExplosionTri=Instantiate(Particulas,MyTransform.position,Quaternion.identity) as ParticleSystem;
			ExplosionTri.Play();
			Destroy(ExplosionTri.gameObject,1.0f);
			ScriptScore.AcumularScore(500,MyTransform.position);

			// NivelGuardarDatos must be a valid index into the stored array.
			BoolData[NivelGuardarDatos]=true;
			AudioSource.PlayClipAtPoint(ClipCorona,MyTransform.position);
			PlayerPrefsX.SetBoolArray("DatosCorona",BoolData);
			GameObject FXswap=Instantiate(ExplosionBurbuja,MyTransform.position,Camera.mainCamera.transform.rotation) as GameObject;
			Destroy(FXswap,0.3f);
			Destroy(gameObject);
		}
	}
}
