/*
 * Walks a tutorial screen through its steps by choosing which single input can be used and which
 * arrow is shown. Every public method sets the weapon, bullet, continue, quit and get-more
 * colliders and the heart button's interactable state, leaving just one of them active. It also
 * shows the arrow that goes with that input. The heart is a UI Button switched through
 * interactable, while the others are Colliders switched through enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class Tutorial2 : MonoBehaviour {
	
	public Button BotonCorazon;
	public Collider BotonBullet;
	public Collider BotonWeapon;
	public Collider BotonContinuar;
	public Collider BotonQuitar;
	public Collider BotonGetMore;
	
	public Image ArrowWeapon;
	public Image ArrowBullet;
	public Image ArrowHeart;
	public Image ArrowContinue;
	public GameObject FondoNegro;

	public void ActivarWeapon(){
		BotonWeapon.enabled = true;
		BotonBullet.enabled = false;
		BotonContinuar.enabled = false;
		BotonQuitar.enabled = false;
		BotonGetMore.enabled = false;
		BotonCorazon.interactable = false;
		
		ArrowWeapon.enabled = true;
		ArrowBullet.enabled = false;
		ArrowHeart.enabled = false;
	}
	
	public void ActivarBullet(){
		BotonWeapon.enabled = false;
		BotonBullet.enabled = true;
		BotonContinuar.enabled = false;
		BotonQuitar.enabled = false;
		BotonGetMore.enabled = false;
		BotonCorazon.interactable = false;
		
		ArrowWeapon.enabled = false;
		ArrowBullet.enabled = true;
		ArrowHeart.enabled = false;
	}
	
	public void ActivarHeart(){
		BotonWeapon.enabled = false;
		BotonBullet.enabled = false;
		BotonContinuar.enabled = false;
		BotonQuitar.enabled = false;
		BotonGetMore.enabled = false;
		BotonCorazon.interactable = true;
		
		ArrowWeapon.enabled = false;
		ArrowBullet.enabled = false;
		ArrowHeart.enabled = true;
	}
	
	public void TerminarTutorial(){
		BotonWeapon.enabled = false;
		BotonBullet.enabled = false;
		BotonContinuar.enabled = true;
		BotonQuitar.enabled = false;
		BotonGetMore.enabled = false;
		BotonCorazon.interactable = false;
		
		ArrowWeapon.enabled = false;
		ArrowBullet.enabled = false;
		ArrowHeart.enabled = false;
		// Only this method touches ArrowContinue, so the other methods never hide it again once it
		// is on.
		ArrowContinue.enabled = true;
	}
}
