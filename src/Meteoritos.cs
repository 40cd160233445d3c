/*
 * Sends the object along the path named by its iTweenPath component each time it becomes visible,
 * and disables the component when it leaves view.
 */
using UnityEngine;

public class Meteoritos : MonoBehaviour {
		
		private Transform Dot;
		public float TiempoPath = 12;
		public string AnimacionPath = "linear"; // ANIMACION DEL OBJETO
		public string TipoLoop = "nothing";
		public float speed = 6; // velocidad del enemigo
	
	
	private void MoverPath (){
		iTweenPath path = gameObject.GetComponent<iTweenPath>();
		// With movetopath true, iTween first moves the object from its current position onto the
		// path start.
		iTween.MoveTo(gameObject, iTween.Hash("path",iTweenPath.GetPath(path.pathName),"movetopath",true, "time",TiempoPath,"looptype",TipoLoop,"easetype",AnimacionPath));	
	}
	
	private void OnBecameVisible (){
		enabled = true;
		MoverPath();
	}
	
	private void OnBecameInvisible (){
		enabled = false;
	}
	}
