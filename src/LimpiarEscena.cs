/*
 * Acts as a transit scene: it reads which build index to load next from PlayerPrefs, frees memory,
 * fades a black overlay out and back in, then loads that level. Start fills the index-to-name
 * table and sets Nivel. Update then runs two fades in a row that share tparam: the first clears
 * the overlay while Started holds, and the second darkens it while Fundido holds. When the second
 * fade ends, it resets NivelACargar, stores the scene name under NivelActual and calls
 * Application.LoadLevel(Nivel).
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LimpiarEscena : MonoBehaviour {

	private bool Fundido = false;
	private int Nivel;
	private float tparam;
	public Image FundidoNegro;
	float alpha;
	bool Started=true;
	protected string NombreNivel=string.Empty;
	/// <summary>
	/// Only the build indices added in Start have a name; any other index loads without one.
	/// </summary>
	protected Dictionary<int,string> NivelesNombre= new Dictionary<int,string>();

	void Awake(){
	}

	void Start () {

		NivelesNombre.Add (2,"MainScene");
				NivelesNombre.Add (6,"Nivel102");
				NivelesNombre.Add (8,"Nivel103");
				NivelesNombre.Add (12,"Nivel202");
				NivelesNombre.Add (14,"Nivel203");
				NivelesNombre.Add (18,"Nivel302");
				NivelesNombre.Add (20,"Nivel303");
				NivelesNombre.Add (24,"Nivel304");
				NivelesNombre.Add (28,"Nivel402");
				NivelesNombre.Add (29,"Nivel403");
				NivelesNombre.Add (9,"Interlude1");
				NivelesNombre.Add (15,"Interlude2");
				NivelesNombre.Add (22,"Interlude3");


		// On the very first run PrimeraVezIntro is absent, so index 3 is chosen and both keys are
		// written, and later runs read NivelACargar.
		if(PlayerPrefs.HasKey("PrimeraVezIntro")){
			Nivel=PlayerPrefs.GetInt("NivelACargar");
		}
		else{
			Nivel=3;

			PlayerPrefs.SetInt("PrimeraVezIntro",1);
			PlayerPrefs.SetInt("NivelACargar",3);
		}
	
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		
		// Fundido is set in the same frame as Started; Update runs its fade only once Started ends.
		Fundido=true;
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Started){
			// At 1.2 per second tparam reaches 1 after about 0.83 s; at 60 fps each frame adds
			// 0.02.
			tparam += Time.deltaTime * 1.2f;
			alpha=Mathf.Lerp(1f,0,tparam );
			FundidoNegro.color=new Color(FundidoNegro.color.r,FundidoNegro.color.g,FundidoNegro.color.b, alpha);
			if(tparam>=1){
				Started=false;
				// Reset so the second fade also starts from 0.
				tparam=0;
			}
		}

		else if(Fundido){
			
			tparam += Time.deltaTime * 1.2f;
			alpha=Mathf.Lerp(0,1f,tparam );
			FundidoNegro.color=new Color(FundidoNegro.color.r,FundidoNegro.color.g,FundidoNegro.color.b, alpha);

			if(tparam>=1){
				Fundido=false;
				tparam=0;
				// The stored target goes back to index 2, which the table names MainScene.
				PlayerPrefs.SetInt("NivelACargar",2);
               				 // If Nivel has no entry, NombreNivel keeps its previous value and
               				 // that value is what gets stored.
               				 if(NivelesNombre.ContainsKey(Nivel)){
                   				 NombreNivel=NivelesNombre[Nivel];
               				 }
                
              		 PlayerPrefs.SetString("NivelActual",NombreNivel);
               
                Dictionary<string, string> flurryParams = new Dictionary<string, string>();
                flurryParams.Add("Nivel ",NombreNivel );
                			 if(NivelesNombre.ContainsKey(Nivel)){
                			 }
				Application.LoadLevel(Nivel);
			}
			
			
		}
		
		
	}

   	

		
}
