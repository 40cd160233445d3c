using UnityEngine;

public class Tutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {

		int tutorialVisto = PlayerPrefs.GetInt("Tutorial");
		//Activa los botones del tutorial si es el primer nivel ("Tutorial" es 0 por defecto)
		if(tutorialVisto == 0){
			// Only direct children are activated; deeper objects keep their own active state.
			for(int j = 0; j < this.transform.childCount; j++){
				this.transform.GetChild(j).gameObject.SetActive(true);
			}
		}
	}
}
