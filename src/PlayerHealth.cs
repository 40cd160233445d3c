/*
 * Keeps the player's health between 0 and SaludMaxima and draws it as a GUI box. The box is half
 * the screen wide, scaled by current over max health. Update passes 0 each frame, so the clamps
 * and the bar width are reapplied.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
	
{
	
	public float LongitudBarraSalud;
	
	public int SaludMaxima = 100;
	
	public int SaludActual = 100;
	
	void Start()
		
	{
		
		LongitudBarraSalud = Screen.width/2; 
		
		Screen.showCursor = false;
		
	}
	
	
	
	void Update()
	{
		int Signo = 1;
		AjustarSaludActual(0,Signo);
		
	}
	
	
	void OnGUI() 
	{
		GUI.Box(new Rect(10,10,LongitudBarraSalud,20),SaludActual + "/" + SaludMaxima);
	}
	
	
	
	/// <summary>
	/// Signo -1 subtracts adj and any other value adds it. For example, 100/100 with adj 30 and
	/// Signo -1 gives 70, and the bar becomes 0.7 of half the screen.
	/// </summary>
	public void AjustarSaludActual(int adj, int Signo)
		
	{
		
		
		
		//Sumar o restar
		
		if(Signo == -1)
		{
			
			SaludActual -= adj;
			
		}
		
		else
		{
			
			SaludActual += adj;
			
		}
		
		
		
		
		if (SaludActual < 1)
			
			SaludActual = 0;
		
		
		
		if(SaludActual > SaludMaxima)
			
			SaludActual = SaludMaxima;
		
		
		
		
		
		// Raising SaludMaxima to at least 1 keeps the division below from dividing by zero.
		if(SaludMaxima < 1)
			
			SaludMaxima = 1;
		
		
		
		float DivisionSalud = (SaludActual+0f)/(SaludMaxima+0f);
		
		LongitudBarraSalud = (Screen.width/2) * DivisionSalud;
		
	}
	
}
