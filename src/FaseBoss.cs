/*
 * A component whose only method, Start, is empty, so attaching it has no effect at run time.
 */
using UnityEngine;

public class FaseBoss : MonoBehaviour
{
	private void Start()
	{
	}
	
}
