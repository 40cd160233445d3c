using UnityEngine;

public class AnimacionArmaCamara : MonoBehaviour {

	public iTweenEvent SpriteArma;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Plays the weapon tween by enabling its iTweenEvent.
	/// </summary>
	public void ActivacionTween()
	{
		SpriteArma.enabled=true;
	}
}
