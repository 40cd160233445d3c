/*
 * Weapon shop button that cycles through five weapons, shows each price, and buys the one shown
 * with the stardust stored under "TotalStardusts". The owned weapon is saved as a string under
 * "ShopWeapon", and Start reads it back to lock the button on that weapon. ActivarArmaActual steps
 * the selection. OnPointerClick charges through RestarStardust, and on success it saves the
 * choice, calls DisparoSelectivoIphone.ActivarArmaActual on the player and locks the button with
 * DesactivarBoton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ShopWeaponPowerUp : MonoBehaviour,IPointerClickHandler
{

	public int PrecioStardust;
	public enum AccionEnum{None,Triple,Machine,FlameThrower,Ball,Spike};
	public AccionEnum Accion;
	public Text LabelStardust;
	public Image spriteWeapon;
	/// <summary>
	/// 0 means nothing shown; 1 to 5 are Triple, Machine, FlameThrower, Ball and Spike, in that
	/// order.
	/// </summary>
	protected int Arma;
	Image SpriteBoton;
	public Sprite boton_comprar_peque;
	public Sprite boton_comprar_bloqueado;
	public bool Locked;
	/// <summary>
	/// The Arma index last locked. Stepping back onto it shows the locked button instead of a
	/// price.
	/// </summary>
	protected int ArticuloBloqueado;
	protected DisparoSelectivoIphone ScriptDisparo;
	protected bool HayStardust;
	protected string ArmaInicial;
	protected Vector3 MyTransform;

	//ARMAS
	public Sprite spriteTripleGun;
	public Sprite spriteMachineGun;
	public Sprite spriteFlameThrower;
	public Sprite spriteSpikeGun;
	public Sprite spriteBallGun;
	// Use this for initialization
	void Start () {
		MyTransform=new Vector3(21.85146f,3.333379f,0.0f);
		ScriptDisparo  = GameObject.FindGameObjectWithTag("Player").GetComponent<DisparoSelectivoIphone>();
		ArmaInicial=PlayerPrefs.GetString("ShopWeapon");
		SpriteBoton=GetComponent<Image>();
		// A saved "none" steps from 0 to weapon 1. Any other string matches no case, which leaves
		// Arma at 0 and Accion at its inspector value.
		switch(ArmaInicial)
		{
		case "Triple":
			Arma=1;
			Accion=AccionEnum.Triple;
			spriteWeapon.sprite=spriteTripleGun;
			DesactivarBoton();
			break;
		case "Machine":
			Arma=2;
			Accion=AccionEnum.Machine;
			spriteWeapon.sprite=spriteMachineGun;
			DesactivarBoton();
			break;
		case "FlameThrower":
			Arma=3;
			Accion=AccionEnum.FlameThrower;
			spriteWeapon.sprite=spriteFlameThrower;
			DesactivarBoton();
			break;
		case "Ball":
			Arma=4;
			Accion=AccionEnum.Ball;
			spriteWeapon.sprite=spriteBallGun;
			DesactivarBoton();
			break;
		case "Spike":
			Arma=5;
			Accion=AccionEnum.Spike;
			spriteWeapon.sprite=spriteSpikeGun;
			DesactivarBoton();
			break;
		case "none":
			Arma=0;
			ActivarArmaActual(true);
			break;
		}
		
	}
	public void OnPointerClick( PointerEventData eventData )
	{
		switch(Accion)
		{
		case AccionEnum.Triple:
			// Locked blocks buying the weapon that is already equipped.
			if(!Locked)
			{
				RestarStardust();
				// HayStardust is written by RestarStardust just above, so this check must follow
				// that call.
				if(HayStardust)
				{
					//Actualizar datos milestone
					var argsEvent = new Dictionary<string, string>();
					//Hacemos el contador de armas compradas
					argsEvent.Add(Application.loadedLevelName,"Triple Gun");
					argsEvent.Add("Total","Triple Gun");
					argsEvent.Clear();

					// This is the key Start reads on a later load to restore the locked state.
					PlayerPrefs.SetString("ShopWeapon","Triple");
					ScriptDisparo.ActivarArmaActual();
					DesactivarBoton();
				}

			}
			break;
		case AccionEnum.Machine:
			if(!Locked)
			{
				RestarStardust();
				if(HayStardust)
				{
					//Actualizar datos milestone
					var argsEvent = new Dictionary<string, string>();
					//Hacemos el contador de armas compradas
					argsEvent.Add(Application.loadedLevelName,"Machine Gun");
					argsEvent.Add("Total","Machine Gun");
					argsEvent.Clear();

					PlayerPrefs.SetString("ShopWeapon","Machine");
					ScriptDisparo.ActivarArmaActual();
					DesactivarBoton();
				}
			}
			break;
		case AccionEnum.FlameThrower:
			if(!Locked)
			{
				RestarStardust();
				if(HayStardust)
				{
					//Actualizar datos milestone
					var argsEvent = new Dictionary<string, string>();
					//Hacemos el contador de armas compradas
					argsEvent.Add(Application.loadedLevelName,"FlameThrower");
					argsEvent.Add("Total","FlameThrower");
					argsEvent.Clear();

					PlayerPrefs.SetString("ShopWeapon","FlameThrower");
					ScriptDisparo.ActivarArmaActual();
					DesactivarBoton();
				}
			}
			break;
		case AccionEnum.Ball:
			if(!Locked)
			{
				RestarStardust();
				if(HayStardust)
				{
					//Actualizar datos milestone
					var argsEvent = new Dictionary<string, string>();
					//Hacemos el contador de armas compradas
					argsEvent.Add(Application.loadedLevelName,"Ball Gun");
					argsEvent.Add("Total","Ball Gun");
					argsEvent.Clear();

					PlayerPrefs.SetString("ShopWeapon","Ball");
					ScriptDisparo.ActivarArmaActual();
					DesactivarBoton();
				}
			}
			break;
		case AccionEnum.Spike:
			if(!Locked)
			{
				RestarStardust();
				if(HayStardust)
				{	
					//Actualizar datos milestone
					var argsEvent = new Dictionary<string, string>();
					//Hacemos el contador de armas compradas
					argsEvent.Add(Application.loadedLevelName,"Spike Gun");
					argsEvent.Add("Total","Spike Gun");
					argsEvent.Clear();

					PlayerPrefs.SetString("ShopWeapon","Spike");
					ScriptDisparo.ActivarArmaActual();
					DesactivarBoton();
				}
			}
			break;
		default:
			break;
		}
	}
	public void ActivarArmaActual(bool Derecha)
	{	
		// Stepping wraps both ways. Right from 5 resets to 0 and then increments to 1. Left from 1
		// sets 6 and then decrements to 5. From 3, right gives 4 and left gives 2.
		if(Derecha)
		{
			if(Arma==5)
			{
				Arma=0;
			}
			if(Arma<5)
			{
				Arma++;
			}
		}
		else
		{
			if(Arma==1)
			{
				Arma=6;
			}
			if(Arma>1)
			{
				Arma--;
			}
		}

		// Prices are Triple 150, Machine 100, FlameThrower 120, Ball 130 and Spike 140. The label
		// and PrecioStardust are set together, so the price shown is the price charged.
		switch(Arma)
		{
			case(1):
			Accion=AccionEnum.Triple;
			spriteWeapon.sprite=spriteTripleGun;
			// If the newly shown weapon is the locked one, the button shows the locked sprite and
			// hides the price instead of offering a purchase.
			if(ArticuloBloqueado!=Arma)
			{
				LabelStardust.enabled=true;
				LabelStardust.text="150";
				PrecioStardust=150;
				Locked=false;
				SpriteBoton.sprite=boton_comprar_peque;
			}
			else
			{
				DesactivarBoton();
			}

			break;
		case(2):
			Accion=AccionEnum.Machine;
			spriteWeapon.sprite=spriteMachineGun;
			if(ArticuloBloqueado!=Arma)
			{
				LabelStardust.enabled=true;
				LabelStardust.text="100";
				PrecioStardust=100;
				Locked=false;
				SpriteBoton.sprite=boton_comprar_peque;
			}
			else
			{
				DesactivarBoton();
			}
			break;
		case(3):
			Accion=AccionEnum.FlameThrower;
			spriteWeapon.sprite=spriteFlameThrower;
			if(ArticuloBloqueado!=Arma)
			{
				LabelStardust.enabled=true;
				LabelStardust.text="120";
				PrecioStardust=120;
				Locked=false;
				SpriteBoton.sprite=boton_comprar_peque;
			}
			else
			{
				DesactivarBoton();
			}
			break;
		case(4):
			Accion=AccionEnum.Ball;
			spriteWeapon.sprite=spriteBallGun;
			if(ArticuloBloqueado!=Arma)
			{
				LabelStardust.enabled=true;
				LabelStardust.text="130";
				PrecioStardust=130;
				Locked=false;
				SpriteBoton.sprite=boton_comprar_peque;
			}
			else
			{
				DesactivarBoton();
			}
			break;
		case(5):
			Accion=AccionEnum.Spike;
			spriteWeapon.sprite=spriteSpikeGun;
			if(ArticuloBloqueado!=Arma)
			{
				LabelStardust.enabled=true;
				LabelStardust.text="140";
				PrecioStardust=140;
				Locked=false;
				SpriteBoton.sprite=boton_comprar_peque;
			}
			else
			{
				DesactivarBoton();
			}

			break;
		default:
			break;
		}
	}

	void DesactivarBoton()
	{
		// Locking stores the current Arma as ArticuloBloqueado, hides the price and tags the
		// object "Equipado".
		Locked=true;
		ArticuloBloqueado=Arma;
		SpriteBoton.sprite=boton_comprar_bloqueado;
		LabelStardust.enabled=false;
		gameObject.tag="Equipado";
	}
	//Restamos la monedas al pulsar el botón
	void RestarStardust()
	{
		// With no saved key the balance counts as 0, so any positive price fails.
		int New_Stardust=0;
		if(PlayerPrefs.HasKey("TotalStardusts"))
		{
			New_Stardust=PlayerPrefs.GetInt("TotalStardusts");
		}
		New_Stardust-=PrecioStardust;

		// With 120 stored and a price of 150, the result is -30. The coin shop opens and nothing
		// is saved. With 200 stored, 50 is saved and HayStardust becomes true.
		if(New_Stardust<0)//No tenemos monedas
		{
			// A GetMoreStardust in the scene takes priority. Otherwise an
			// ActivarCamaraTiendaMonedas must exist, or the call below throws.
			if(FindObjectOfType(typeof(GetMoreStardust)))
			{
				GetMoreStardust ScriptMoreStardust=FindObjectOfType(typeof (GetMoreStardust)) as GetMoreStardust;
				ScriptMoreStardust.ActivarTienda();
			}
			else
			{
				ActivarCamaraTiendaMonedas ScriptGalaxia=FindObjectOfType(typeof (ActivarCamaraTiendaMonedas)) as ActivarCamaraTiendaMonedas;
				ScriptGalaxia.ActivarCamaraGalaxia();
			}
			HayStardust=false;
		}
		else
		{
			HayStardust=true;
			PlayerPrefs.SetInt("TotalStardusts",New_Stardust);
			// Every stardust counter in the scene is refreshed so that it shows the new balance.
			ContadorStardust[] ArrayStardusts=FindObjectsOfType(typeof (ContadorStardust)) as ContadorStardust[];
			for(int i=0;i<ArrayStardusts.Length;i++)
			{
				ArrayStardusts[i].ActualizarStardust(false);
			}
		}

	}
}
