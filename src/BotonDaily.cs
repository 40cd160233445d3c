/*
 * Drives one daily-reward button. Start compares the saved RegaloDaily and RegaloCompletado
 * counters with this button's NumeroRegalo to decide whether it can be claimed. ActivarRegalo
 * claims it, advances ActualDaily, records it as completed and grants the reward chosen by Accion.
 * Gift5 instead sets Fundido, and Update then fades to black and loads the NivelReward scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BotonDaily : MonoBehaviour {

    public enum AccionEnum
    {
        None, Gift1, Gift2, Gift3, Gift4, Gift5
    }
    public AccionEnum Accion;
    public Text HeartGalaxia;
    public Text BulletGalaxia;
    public bool Locked = true; 
    protected bool Fundido = false;
    public Image FondoBoton;
    public Image FundidoNegro;
    protected Dictionary<string, string> EventoNivel = new Dictionary<string, string>();
    public AudioSource AudioJuego;
    protected float tparam = 0;
    public AudioClip ClipRegalo;
    public int NumeroRegalo;
    public Image SpriteBoton;
    private float alpha;
	
	void Start () {
		int DailyActual = PlayerPrefs.GetInt("RegaloDaily");
		// Example: with RegaloDaily 3 and RegaloCompletado 2, buttons 1 to 3 pass here, then
		// buttons 1 and 2 are locked again and dimmed below. Only button 3 stays claimable, and
		// button 4 stays locked with its sprite shown.
		if(DailyActual >= NumeroRegalo)
		{
			Locked = false;
			SpriteBoton.enabled = false;
			
		}
		int DailyMarcado = PlayerPrefs.GetInt("RegaloCompletado");
		if(DailyMarcado >= NumeroRegalo)
		{
			Locked = true;
			FondoBoton.color = new Color(1f,1f,1f,0.3f);
		}
	}
	
	public void ActivarRegalo()
	{
		if(Locked == false)
		{
		    int numeroActual = PlayerPrefs.GetInt("ActualDaily");
			numeroActual += 1;
			PlayerPrefs.SetInt("ActualDaily", numeroActual);
			// Stores this button's number, so on the next load Start locks this button and every
			// lower-numbered one.
			PlayerPrefs.SetInt("RegaloCompletado",NumeroRegalo);
			Locked = true;
			FondoBoton.color = new Color(1f,1f,1f,0.3f);
			
			switch (Accion)
			    {
			        case (AccionEnum.Gift1) : 
                        // The dictionary is cleared right after each Add, so a later claim can add
                        // the same key without a duplicate-key exception.
                        EventoNivel.Add("DailyRewards", Accion.ToString());
                        EventoNivel.Clear();
                        // Only Gift1 resets RequestPurchase before granting its 50 stardust.
                        PlayerPrefs.SetInt("RequestPurchase", 0);
						AudioSource.PlayClipAtPoint(ClipRegalo,transform.position);
			            RegalarStardust(50);
			            break;
			        case (AccionEnum.Gift2) : 
                        EventoNivel.Add("DailyRewards", Accion.ToString());
                        EventoNivel.Clear();
						AudioSource.PlayClipAtPoint(ClipRegalo,transform.position);
						RegalarCorazon();
			            break;
			        case (AccionEnum.Gift3) : 
                        EventoNivel.Add("DailyRewards", Accion.ToString());
                        EventoNivel.Clear();
						AudioSource.PlayClipAtPoint(ClipRegalo,transform.position);
			            RegalarStardust(150);
			            break;
			        case (AccionEnum.Gift4) : 
                        EventoNivel.Add("DailyRewards", Accion.ToString());
                        EventoNivel.Clear();
						AudioSource.PlayClipAtPoint(ClipRegalo,transform.position);
						RegalarBullet();
			            break;
			        case (AccionEnum.Gift5) : 
                        EventoNivel.Add("DailyRewards", Accion.ToString());
                        EventoNivel.Clear();
						AudioSource.PlayClipAtPoint(ClipRegalo,transform.position);
						Fundido = true;	
			        break;
					default : break;
			    }
	    }
	
	}
	
	
    /// <summary>
    /// Adds the amount to the saved total, then asks one ContadorStardust in the scene to refresh
    /// its display.
    /// </summary>
    private void RegalarStardust(int Cantidad)
    {
        int Stardusts = PlayerPrefs.GetInt("TotalStardusts");
        Stardusts += Cantidad;
        PlayerPrefs.SetInt("TotalStardusts", Stardusts);
        ContadorStardust ScriptStardust = FindObjectOfType(typeof(ContadorStardust)) as ContadorStardust;
        ScriptStardust.ActualizarStardust(false);
    }
    
    private void RegalarCorazon()
    {
        // A count of 0 becomes 2, and any other count below 3 becomes 3. A count of 3 or more is
        // left unchanged.
        int heart = PlayerPrefs.GetInt("ShopHeart");
        if (heart <3)
        {
            if(heart == 0)
            {
                HeartGalaxia.text = "2";
                PlayerPrefs.SetInt("ShopHeart",2);
            }
            else
            {
                HeartGalaxia.text = "3";
                PlayerPrefs.SetInt("ShopHeart",3);
            }
        }
        
    }
	
	
	private void RegalarBullet()
    {
        // Bullets go from 0 to 1 and from 1 to 2, and any other value is left alone. Hearts then
        // go from 0 to 1, from 1 to 2, and any other value below 3 becomes 3.
        int bullet = PlayerPrefs.GetInt("ShopBullet");
         if (bullet == 0)
         {
            BulletGalaxia.text = "1";
            PlayerPrefs.SetInt("ShopBullet", 1);
         }
         else if(bullet == 1)
         {
            BulletGalaxia.text = "2";
            PlayerPrefs.SetInt("ShopBullet", 2);
         }
        
        int heart= PlayerPrefs.GetInt("ShopHeart");
         if(heart <3)
         {
            if(heart == 0)
            {
                HeartGalaxia.text = "1";
                PlayerPrefs.SetInt("ShopHeart",1);
            }
            else if(heart == 1)
            {
                HeartGalaxia.text = "2";
                PlayerPrefs.SetInt("ShopHeart",2);
            }
            else
            {
                HeartGalaxia.text = "3";
                PlayerPrefs.SetInt("ShopHeart",3);
            }
         }
    }

    
	
	// Update is called once per frame
	void Update () {
		if(Fundido)
		{
			// Steps per frame, not per second, so the fade always takes 50 frames whatever the
			// frame rate.
			tparam += 0.02f;
			alpha = Mathf.Lerp(0f,1f,tparam);
			FundidoNegro.color = new Color(FundidoNegro.color.r, FundidoNegro.color.g, FundidoNegro.color.b,alpha);
			AudioJuego.volume = Mathf.Lerp(1f, 0f, tparam);
			if(tparam >= 1f)
			{
				Fundido = false;
				// Time.timeScale carries over into the next scene, so it is set back to 1 before
				// loading.
				Time.timeScale = 1f;
                Application.LoadLevel("NivelReward");
			}
		}
		
	}
}
