using UnityEngine;

/// <summary>
/// Level-end trigger: when the player enters, spawns the final meteor ahead of it, stops the player
/// inside a bubble and stops camera scrolling.
/// </summary>
public class PrepararFinal : MonoBehaviour {
	
	////Este script se activa al estar cerca del final de cada nivel, hace que el meteorito se dispare para destruir la base final
		
	public GameObject MeteoritoFinal;
	public TriggerSuelo ScriptSuelo;
	public bool IsDiamante;
	public bool IsWorld4;
	public bool Is202;
	
	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			//Destruimos el Gusano si estamos en el DiamondLevel
			if(IsDiamante)
			{
				GameObject ObjetoDestruido = GameObject.Find("GusanoFinal");
				Object.DestroyObject(ObjetoDestruido);
			}
			
			if(MeteoritoFinal)
			{
				// This is set on the prefab before Instantiate, so the spawned copy also starts as
				// a trigger.
				MeteoritoFinal.collider.isTrigger = true;
				// The meteor spawns 38 units ahead of the player on iPhone5 and 30 units ahead
				// elsewhere.
				if(Platforms.platform==Platform.iPhone5)
				{
					Instantiate(MeteoritoFinal,new Vector2(collider.transform.position.x+38,0),Quaternion.identity);
				}
				else
				{
					Instantiate(MeteoritoFinal,new Vector2(collider.transform.position.x+30,0),Quaternion.identity);
				}
				ControlDotIphone ScriptControl = collider.GetComponent<ControlDotIphone>();
				DisparoSelectivoIphone _ScriptRaton = collider.GetComponent<DisparoSelectivoIphone>();
				ScriptControl.Velocidad =0;
				ScriptControl.MoverDireccion = Vector3.zero;
				ScriptControl.ActivarBurbuja(true);
				// FinEscena makes TriggerSuelo set the player grounded again on its next stay
				// callback.
				ScriptSuelo.FinEscena=true;
			}
			
			//Desactivamos el script de Scroll para que pueda destruirse el meteorito piudiendo así salvar a Dot
			ScrollAutomaticoNuevo ScriptScroll = Camera.mainCamera.GetComponent<ScrollAutomaticoNuevo>();
			// Scrolling is turned off even when no meteor is assigned.
			ScriptScroll.enabled = false;
		}
	}
	
	
}
