/*
 * Revive button. A click charges PrecioStardust from the saved stardust total; if the total covers
 * it, the player is revived through DibujadorCorazones, the price doubles, the button's
 * grandparent panel is hidden and the pause image is shown again. Example: with 120 stardust, the
 * first revive leaves 70; the next costs 100, so the shop opens instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class BotonRenacer : MonoBehaviour,IPointerClickHandler
{	
	protected tk2dSpriteAnimator AnimacionRenacer;
	public Text LabelStardust;
	protected bool HayStardust;
	public int PrecioStardust = 50;
		
    public void OnPointerClick(PointerEventData eventData)
    {
        RestarStardust();
		if(HayStardust)
		{
			Dictionary<string, string> Evento = new Dictionary<string, string>();
			Evento.Add("Muerte", Application.loadedLevelName);
			Evento.Clear();
			DibujadorCorazones ScriptDibujador = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
			ScriptDibujador.Revive();
			PrecioStardust *= 2;
			transform.parent.parent.gameObject.SetActive(false);
			LabelStardust.text = PrecioStardust.ToString();
			GameObject.Find("Pause").GetComponent<Image>().enabled = true;
		}
    }
    
    private void RestarStardust()
    {
    	int TotalStardust = 0;
	    
		// A missing key counts as 0 stardust.
		if(PlayerPrefs.HasKey("TotalStardusts"))
        {
        	TotalStardust = PlayerPrefs.GetInt("TotalStardusts");
        }
	    
	    TotalStardust -= PrecioStardust;
	    
	    // When the total falls short, nothing is saved and the shop opens instead.
	    if(TotalStardust < 0)
	    {
			HayStardust = false;
			GetMoreStardust ScriptTienda = FindObjectOfType(typeof(GetMoreStardust)) as GetMoreStardust;
            ScriptTienda.ActivarTienda();
	    }
	    else
	    {
			HayStardust = true;
			PlayerPrefs.SetInt("TotalStardusts", TotalStardust);
			ContadorStardust[] StardustNumber =  FindObjectsOfType(typeof(ContadorStardust)) as ContadorStardust[];
			for(int j = 0; j < StardustNumber.Length; j++)
			{
					StardustNumber[j].ActualizarStardust(false);
			}
	    }
    }
}
