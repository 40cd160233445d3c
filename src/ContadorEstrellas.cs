/*
 * Totals the player's stars from the saved per-level ranking grades plus the daily stars, and
 * shows the sum in the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ContadorEstrellas : MonoBehaviour {
	
	
	//Remember: "SC" -> 0, "B" -> 1, "A" -> 2, "A+" -> 3
	static private Dictionary<string,int> dictionary;
	public int AcumEstrellas = 0;
	// Use this for initialization
	void Awake () {
		string[] DatosRanking = new string[20];
        DatosRanking = PlayerPrefsX.GetStringArray("DatosRanking");
        foreach (string result in DatosRanking)
        {
			
			// Any string other than the three scoring grades adds nothing, just like SC.
			switch (result)
			{
			    case "SC" : 
                    break;
			    case "B" : 
			    	AcumEstrellas += 1;
						break;
			    case "A" :
			    	AcumEstrellas += 2;
			        break;
			    case "A+" :
			    	AcumEstrellas += 3;
			        break;
				default : break;
			}
        }
        
        // Daily stars are added on top; a missing key adds 0.
        AcumEstrellas += PlayerPrefs.GetInt("EstrellasDaily");
        
        GetComponent<Text>().text = AcumEstrellas.ToString();
	
	}
	
}
