/*
 * Each MoverCanyon call turns this object a further 25 degrees about z, eased over one second by
 * iTween, and shows the laser, which ApagarLaser hides one second later.
 */
using UnityEngine;
using System.Collections;

public class ApuntarCanyon : MonoBehaviour {

	Vector3 ShootDirection;
	
	public Transform PuntoDisparo;
	public Transform PosicionDot;
	float ValueZ;
	float angle;
	bool Rotacion;
	
	public GameObject Laser;
	
	void MoverCanyon(){
		Debug.Log("E");
		ValueZ+=25f;
		iTween.RotateTo(gameObject, iTween.Hash("z", ValueZ,"time", 1,"easetype", "easeinoutsine"));
		Laser.SetActiveRecursively(true);
		StartCoroutine(ApagarLaser());
	}
	
	IEnumerator ApagarLaser(){
		yield return new WaitForSeconds(1);
		Laser.SetActiveRecursively(false);
	}
}
