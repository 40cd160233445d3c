/*
 * Draws editor gizmos for a chain of waypoints: an icon at each point and a line to Siguiente,
 * green normally and red while selected.
 */
using UnityEngine;

public class DibujadorWaypoints : MonoBehaviour
{
	public DibujadorWaypoints Siguiente;
	public bool isStart;

	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "Waypoint.png");

		if(Siguiente)
		{
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position,Siguiente.transform.position);
		}
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.DrawIcon(transform.position, "Waypoint.png");
		
		if(Siguiente)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawLine(transform.position,Siguiente.transform.position);
		}
	}
}
