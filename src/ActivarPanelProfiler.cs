/*
 * A click shows PanelGear when Activar is set and hides it otherwise. Nothing happens if no panel
 * is assigned.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActivarPanelProfiler : MonoBehaviour,IPointerClickHandler
{

		public bool Activar;
		public GameObject PanelGear;

		public void OnPointerClick (PointerEventData eventData)
		{
			
				if (PanelGear) {
			
						if (!Activar) {
				
								PanelGear.SetActive (false);
					
						} else {
			
								PanelGear.SetActive (true);
						}
					
			
				}


		}


}
