/*
 * Enables this component while a camera sees its renderer and disables it otherwise.
 */
using UnityEngine;




public class ActivarVisible : MonoBehaviour
{

		void Start ()
		{
	
		}
	
		void Update ()
		{
	
		}

		void OnBecameVisible ()
		{
		
		
				enabled = true;
		}

		void OnBecameInvisible ()
		{

				enabled = false;
		}
}
