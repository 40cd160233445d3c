/*
 * Opens the item shop on any pointer click by instantiating the CanvasTiendaItem prefab loaded
 * from Resources.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class GetMoreStardust : MonoBehaviour, IPointerClickHandler{
	public bool Pausa;
    public void OnPointerClick (PointerEventData eventData) {
        ActivarTienda();
    }
    
   
    public void ActivarTienda(){
	 	if (Pausa){
	 		
	 	}
	 	Instantiate(Resources.Load("CanvasTiendaItem", typeof(GameObject)));
    }
}
