/*
 * Turns an enemy into a shooter that launches projectiles every TimeShoot seconds and, unless it
 * is a boss, follows a waypoint path with iTween. Shooting is scheduled in Start and again on
 * becoming visible if nothing is queued. It is cancelled, and the component disabled, once the
 * renderer leaves every camera.
 */
using UnityEngine;

public class JellyBit : MonoBehaviour {

		public bool IsBoss;
		public Transform[] Waypoints;
		public int TiempoPath = 6;
		public string TipoLoop = "none";
		public string AnimacionPath;
		
		private Transform MyTransform;
		private tk2dSpriteAnimator SpriteEnemigo;
		public GameObject proyectile;
		public float proyectilevelocity = 20f;
		public float TimeShoot = 1.2f;
		public float speed = -5;

	
	private void Start () {
		MyTransform = transform;
		// Firing starts in Start even before the object is seen; OnBecameInvisible cancels it,
		// and becoming visible again restarts it.
		InvokeRepeating(("Disparo"),TimeShoot,TimeShoot);
	}
	
	
	private void Disparo () {		
		GameObject Proyectile =  Instantiate(proyectile, MyTransform.position, Camera.main.transform.rotation) as GameObject;
		// Shots fly left at proyectilevelocity with a fixed upward push of 12, so the defaults
		// give (-20, 12, 0).
		Proyectile.rigidbody.velocity = new Vector3(-proyectilevelocity,12,0);
		iTween.ScaleAdd(Proyectile,iTween.Hash("x",.5f,"y",.5f,"time",1,"easetype","linear"));
	}
	
	private void MoverPath (){
		iTween.MoveTo(gameObject, iTween.Hash("path",Waypoints,"movetopath",true, "time",TiempoPath,"looptype",TipoLoop,"easetype",AnimacionPath));	
	}
	
	private void OnBecameVisible (){
		SpriteEnemigo = GetComponent<tk2dSpriteAnimator>();
		enabled = true;
		// The guard keeps the Start schedule from being doubled, which would fire two shots per
		// TimeShoot.
		if(!IsInvoking("Disparo")){
			InvokeRepeating(("Disparo"),TimeShoot,TimeShoot);
		}
		SpriteEnemigo.Play();	
		// Bosses keep their position; only other enemies start the path tween on each visibility.
		if(!IsBoss){
			MoverPath();	
		}
	}
	
	private void OnBecameInvisible (){
		CancelInvoke(("Disparo"));
		enabled = false;
	}
}
