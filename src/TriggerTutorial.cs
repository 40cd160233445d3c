/*
 * Shows the tutorial UI, plays a clip and freezes game time when the Player enters the trigger.
 */
using UnityEngine;

public class TriggerTutorial : MonoBehaviour {

	public GameObject GuiTutorial;
	public AudioClip ClipDesplazar;

	void OnTriggerEnter(Collider collider){

		if(collider.gameObject.tag == "Player"){
			GuiTutorial.SetActiveRecursively(true);
			AudioSource.PlayClipAtPoint(ClipDesplazar, transform.position);

			Time.timeScale = 0f;
		}
	}
}
