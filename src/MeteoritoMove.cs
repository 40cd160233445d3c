/*
 * Starts a waypoint path tween once the object becomes visible, unless IsTormenta is set. In
 * Mundo3 it also fires at Dot every 3 s after a 1 s wait, and cancels that fire when it leaves
 * view.
 */
using UnityEngine;
using System.Collections;

public class MeteoritoMove : MonoBehaviour {
		private Transform MyTransform;
		public float TimeMove = 3;
		public string TipoLoop = "none";
		public string TipoEase = "linear";
		private float tparam ;
		public Transform[] Waypoints;
		public bool IsTormenta;
		public GameObject Proyectile;
		public float ProyectileVelocity;
		public bool Mundo3;
		public Transform Dot;
	
	IEnumerator Delay (){
		// The path starts 0.1 s late, or after just one frame in Mundo3.
		if(!Mundo3){
			yield return new WaitForSeconds(.1f);	
		}else{
			yield return null;
		}
		iTween.MoveTo(gameObject,iTween.Hash("path",Waypoints,"time",TimeMove,"easetype",TipoEase,"looptype",TipoLoop,"ignoretimescale",false));
	}	
	private void OnBecameVisible (){
		if (!IsTormenta){
		// MyTransform is only set here, so Disparar works only after this has run.
		MyTransform = transform;	
		enabled = true;
		if (Mundo3){
			InvokeRepeating("Disparar",1,3);
		}
		StartCoroutine(Delay());
		}
	}
	
	private void OnBecameInvisible (){
		if (!IsTormenta){
			if (Mundo3){
				CancelInvoke("Disparar");
			}
		enabled = false;
		}
	}
	
		
	private void Disparar (){
		// Vertical speed is the negated height offset from Dot. At y 4 with Dot at y 1, the shot
		// gets -3 and heads toward Dot's height.
		Vector3 DireccionDisparo = MyTransform.position - Dot.position;
		GameObject Shoot = Instantiate(Proyectile,MyTransform.position,Camera.main.transform.rotation)as GameObject;
		Shoot.rigidbody.velocity = new Vector2(-ProyectileVelocity,-DireccionDisparo.y);
		// The shot ignores its shooter's collider and is removed after 1.5 s.
		Physics.IgnoreCollision(MyTransform.collider,Shoot.collider);
		DestroyObject(Shoot,1.5f);
		}
	}
