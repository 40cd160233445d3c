/*
 * Copies the Dot transform's full position, z included, onto this object every frame.
 */
using UnityEngine;

public class SeguirNave : MonoBehaviour
{

	public	Transform Dot;
	Transform MyTransform;
	
	void Start()
		{
		 MyTransform = transform;
		}
	
	void Update () 
		{
		MyTransform.position = Dot.position;
		}
}
