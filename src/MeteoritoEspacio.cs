/*
 * Damages the player ship on contact and then destroys itself. Every player hit spawns a pooled
 * explosion, plays the crack sound and destroys the meteor.
 */
using UnityEngine;

public class MeteoritoEspacio : MonoBehaviour {
		private Transform MyTransform;
		private BarraNave ScriptBarra;
		public AudioClip ClipHurt;
		public AudioClip ClipCrackMeteorito;
		private PoolMeteorito ScriptPool;
	
	private void Awake (){
		ScriptBarra = GameObject.Find("SliderFuel").GetComponent<BarraNave>();
		ScriptPool = GameObject.Find("PoolMuerteMeteorito").GetComponent<PoolMeteorito>();
		MyTransform = transform;	
	}
	
	private void OnTriggerEnter (Collider collider){
		if (collider.tag == "Player"){
			ScriptPool.CrearExplosion(MyTransform.position);
			// While the fuel bar is immune, the hurt sound, ship animation and bar damage are
			// skipped.
			if (!ScriptBarra.Inmune){
				ControlNave ControlNaveDot = collider.GetComponent<ControlNave>();
				AudioSource.PlayClipAtPoint(ClipHurt,MyTransform.position);
				ControlNaveDot.AnimarColision();
				ScriptBarra.Danyo();
			}
			AudioSource.PlayClipAtPoint(ClipCrackMeteorito,MyTransform.position);
			DestroyObject(gameObject);
		}
	}}
