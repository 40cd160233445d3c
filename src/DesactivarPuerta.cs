/*
 * Desactivar slides this object to height ValueY over 1.5 seconds with a sine ease.
 */
using UnityEngine;

public class DesactivarPuerta : MonoBehaviour 
{
	public float ValueY;

	public void Desactivar()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",ValueY,"time",1.5f,"easetype","easeinoutsine"));
	}

}
