/*
 * Moves the boss to a fixed x offset from PosDot and fires lasers in a scripted lane order once
 * the boss becomes visible. After a 0.35 s delay it fires single lasers every 1.6 s, then pairs,
 * then all three lanes together. It finishes by flagging every final laser handler.
 */
using UnityEngine;
using System.Collections;

public class BossInterlude : MonoBehaviour {
	
	public float speed=15;
	public GameObject Proyectil;
	public Transform PosDot;
	
	public ActivarLaserBoss[] ScriptLaser;
	public ManejadorLaserInterlude[] ScriptLaserFinal;
	private int IndiceLaser;
	/// <summary>
	/// Lane indices into ScriptLaser, so each value must be 0, 1 or 2. Entries 0–14 fire one at a
	/// time and entries 15–40 fire in pairs.
	/// </summary>
	private int[] PosicionLaser = {1,0,2,0,2,1,2,0,1,0,1,2,0,2,1,0,2,1,2,0,2,0,1,1,
		2,0,2,1,2,0,1,1,2,0,2,1,2,0,1,0,2,1,2,0,1};
	public float ProyectileVelocity = 5f;
	public bool Enabled =false;
	
	private Transform MyTransform;
	
	void OnBecameVisible(){
		enabled = true;
		MyTransform = transform;
		StartCoroutine(Delay());
	}
	
	private IEnumerator Delay(){
		yield return new WaitForSeconds(0.35f);
		Enabled = true;
		InvokeRepeating("DispararLaser",0.5f,1.6f);
	}

	// Update is called once per frame
	void Update () {
		
		if(Enabled){
			if(Platforms.platform == Platform.iPad || Platforms.platform == Platform.iPadRetina){
				// The boss follows the dot horizontally at a per-platform distance and is pinned
				// to y = 0.
				MyTransform.position = new Vector2(PosDot.position.x+31f,0);
			}
			else if(Platforms.platform == Platform.iPhone5){
				MyTransform.position = new Vector2(PosDot.position.x+41f,0);
			}
			else{
				MyTransform.position = new Vector2(PosDot.position.x+34f,0);	
			}
		}
	}
	
	private void DispararLaser(){
		ScriptLaser[PosicionLaser[IndiceLaser]].enabled = true;
		IndiceLaser++;
		// Fifteen singles use up indices 0–14, and then fire switches to doubles. Index 15 plus 13
		// steps of 2 lands exactly on 41, where the double sequence stops.
		if(IndiceLaser== 15){
			StartCoroutine(LaserDoble());
		}
	}
	
	private IEnumerator LaserDoble(){
		CancelInvoke("DispararLaser");
		yield return new WaitForSeconds(1.5f);
		InvokeRepeating("DispararDoble",1.6f,1.6f);
	}
	
	private void DispararDoble(){
		ScriptLaser[PosicionLaser[IndiceLaser]].enabled = true;
		IndiceLaser++;
		ScriptLaser[PosicionLaser[IndiceLaser]].enabled = true;
		IndiceLaser++;
		if(IndiceLaser == 41){
			// The closing volley enables all three lanes no matter what the sequence holds.
			ScriptLaser[0].enabled = true;
			ScriptLaser[1].enabled = true;
			ScriptLaser[2].enabled = true;
			for (int i=0;i<ScriptLaserFinal.Length;i++){
				ScriptLaserFinal[i].IsFinal = true;
			}
			CancelInvoke("DispararDoble");
		}
	}
	
}
