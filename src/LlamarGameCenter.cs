using UnityEngine;

/// <summary>
/// Opens the Game Center leaderboards through the "gamecenter:" URL scheme.
/// </summary>
public class LlamarGameCenter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	//abrir los leaderboards
	void OnClick () {
		
			Application.OpenURL("gamecenter:");
	
	}
}
