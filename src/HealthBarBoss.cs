/*
 * Lowers the Slider on this object by ValorBajar on each ChangeHealthBoss call.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class HealthBarBoss : MonoBehaviour
{
	Slider Slider;		

	public float ValorBajar = 0.008f;
	void Awake(){
		Slider = GetComponent<Slider>();
	}

	public void ChangeHealthBoss(){
		Slider.value -= ValorBajar;
	}
}
