/*
 * A destructible device. The first hit from an object tagged ArmaDot, Lanzallamas or BalaPelota
 * spawns a pooled explosion, adds Score, plays a sound, switches the ray animators to a thin clip,
 * tells ManejadorRayo to shut the ray off and destroys the device. The transform, animator and ray
 * list are only fetched in OnBecameVisible, so a hit needs the device to have become visible
 * first.
 */
using UnityEngine;

public class ArtilugioRayo : MonoBehaviour {
	
	public int Score = 300;
	public ManejadorRayo ScriptRayo;
	/// <summary>
	/// Ensures several triggers in the same frame are handled once before destruction takes effect.
	/// </summary>
	private bool Activo = true;
	private Transform MyTransform;
	private tk2dSpriteAnimator Animacion;
	public tk2dSpriteAnimator[] Rayo;
	public AudioClip ExplosionArtefacto;
	private PoolEnemigos ScriptPool;
	private ScoreAcumuladoScript ScriptScore;
	void Awake()
	{
		ScriptPool = GameObject.Find("PoolMuerteEnemigo").GetComponent<PoolEnemigos>();
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
			
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "ArmaDot" || collider.gameObject.tag == "Lanzallamas" || collider.gameObject.tag == "BalaPelota")
		{
			if(Activo)
			{
				ScriptPool.CrearExplosion(MyTransform.position);
				ScriptScore.AcumularScore(Score, MyTransform.position);
				AudioSource.PlayClipAtPoint(ExplosionArtefacto, MyTransform.position);
				for(int a = 0; a < Rayo.Length; a++)
				{
					Rayo[a].Play("RayoDelgado");
				}
				ScriptRayo.DesactivarRayo();
				Activo = false;
				Destroy(gameObject.collider);
				DestroyObject(gameObject);
			}
		}
	}
	
	void OnBecameVisible() 
	{
		enabled = true; 
		Animacion = GetComponent<tk2dSpriteAnimator>();
		MyTransform = gameObject.transform;
		// The rays are every tk2dSpriteAnimator under the sibling named ObjetoRayo.
		Rayo = MyTransform.parent.Find("ObjetoRayo").transform.GetComponentsInChildren<tk2dSpriteAnimator>();
		if(Animacion)
			Animacion.Play();
	}
	
	void OnBecameInvisible() 
	{
		// Leaving the view destroys the device instead of just disabling it.
		DestroyObject(gameObject);
	}
}
