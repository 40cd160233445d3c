/*
 * Slides the daily panel in when this object receives a click.
 */
using UnityEngine;

public class ActivarDaily : MonoBehaviour
{
	public AnimarPowerUp PanelDaily;

	void OnClick ()
	{
	
			PanelDaily.AnimarInicio ();
	
	}

}
