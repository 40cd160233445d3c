/*
 * Plays the on-screen effect for stars earned. ControlarEstrellas takes a star number from 1 to 3.
 * For each, it spawns a copy of the first Estrella prefab above Dot, grows it, removes it after 3
 * s, and punches the scale of the Estrella element that matches the number.
 */
using UnityEngine;

public class ScriptControlEstrellas : MonoBehaviour {

	public int TotalStardust;
	public GameObject[] Estrella;
	public Transform Dot;
	public Transform[] PosicionGuiEstrella;
	private GameObject[] Stardust;
	private int StardustInicial;
	
	
	/// <summary>
	/// Values outside 1 to 3 do nothing; the three cases differ only in which Estrella element is
	/// punched.
	/// </summary>
	public void ControlarEstrellas(int EstrellaRecibida){
		
		//Estrella 1
		
		if (EstrellaRecibida==1){
			
			// The copy appears 5.5 units above Dot at z 0, turned like the main camera; it is
			// parented so it follows Dot.
			GameObject EfectoEstrella= Instantiate(Estrella[0], new Vector2(Dot.position.x,Dot.position.y + 5.5f),Camera.mainCamera.transform.rotation) as GameObject;
			
			EfectoEstrella.transform.parent=Dot.transform;
			// The copy grows to scale 2 over 0.5 s with an overshoot, well before its 3 s removal.
			iTween.ScaleTo(EfectoEstrella,iTween.Hash("x",2,"y",2,"time",0.5f,"easetype", "easeoutback"));
			DestroyObject(EfectoEstrella,3);
			iTween.PunchScale(Estrella[0],iTween.Hash("x",1.5f,"y",1.5f,"time",0.8f));
			
			
		}
		
		
		
		if (EstrellaRecibida==2){
			
			GameObject EfectoEstrella= Instantiate(Estrella[0], new Vector2(Dot.position.x,Dot.position.y + 5.5f),Camera.mainCamera.transform.rotation) as GameObject;
			
			EfectoEstrella.transform.parent=Dot.transform;
			iTween.ScaleTo(EfectoEstrella,iTween.Hash("x",2,"y",2,"time",0.5f,"easetype", "easeoutback"));
			DestroyObject(EfectoEstrella,3);
			
			// The copy always comes from Estrella[0], while the punch uses the element for this
			// star number.
			iTween.PunchScale(Estrella[1],iTween.Hash("x",1.5f,"y",1.5f,"time",0.8f));
			
			
			
		}
		
		
		//Estrella 3
		
		if (EstrellaRecibida==3){
			
			GameObject EfectoEstrella= Instantiate(Estrella[0], new Vector2(Dot.position.x,Dot.position.y + 5.5f),Camera.mainCamera.transform.rotation) as GameObject;
			
			EfectoEstrella.transform.parent=Dot.transform;
			iTween.ScaleTo(EfectoEstrella,iTween.Hash("x",2,"y",2,"time",0.5f,"easetype", "easeoutback"));
			DestroyObject(EfectoEstrella,3);
			iTween.PunchScale(Estrella[2],iTween.Hash("x",1.5f,"y",1.5f,"time",0.8f));
			
			
		}
		
	}
}
