using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenterStart : MonoBehaviour {
	
	private float _sofar; 
	protected int LevelCargado;
	protected int Llamada;
	/// <summary>
	/// The static flag keeps a single instance across scene loads. Later copies are destroyed, so
	/// the ads manager is set up once per process.
	/// </summary>
	private static bool created = false;
	
	void OnLevelWasLoaded(int Level) {
		LevelCargado = Level;
		
	}
	
	void Awake () {
		if (!created) {
			DontDestroyOnLoad(this.gameObject);
			gameObject.AddComponent<GAdsLibManager>();
			created = true;
		} else{
			Destroy(gameObject);
		}
	}

	void Start () {
	}
}
