/*
 * A Player entering this trigger plays a clip here and makes the assigned DesactivarPuerta move
 * its door.
 */
using UnityEngine;

public class BotonPuerta : MonoBehaviour 
{
	public DesactivarPuerta ScriptPuerta;
	public AudioClip ClipDesactivarPuerta;
	tk2dSprite Sprite;

	void OnTriggerEnter(Collider	collider)
	{
		if(collider.gameObject.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(ClipDesactivarPuerta,transform.position);
			ScriptPuerta.Desactivar();
		}
	}
}
