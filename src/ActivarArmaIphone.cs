using UnityEngine;
using UnityEngine.UI;

public class ActivarArmaIphone : MonoBehaviour 
{
	public AudioClip SoundPill;
	DisparoSelectivoIphone Disparo;
	public ActivarIntroArma ScriptArmaCamara;
	Image CambioSprite;
	Transform MyTransform;
	tk2dSpriteAnimator Animacion;
	
	public Sprite machineGun;
	public Sprite tripleGun;
	public Sprite spikeGun;
	public Sprite flameThrower;
	public Sprite ballGun;
	public bool IsBoss;

	void Awake () 
	{
		Disparo = GameObject.FindGameObjectWithTag("Player").GetComponent<DisparoSelectivoIphone>();
		// ScriptArmaCamara must carry an Image, because the pick-up sets its sprite before
		// switching it on.
		CambioSprite = ScriptArmaCamara.gameObject.GetComponent<Image>();
		MyTransform = transform;
	}

	void OnTriggerEnter (Collider other) 
	{	
		if(other.tag == "Player")			
		{
			AudioSource.PlayClipAtPoint(SoundPill,MyTransform.position);
			
			int ItemMin = 1; //No puede salir el disparo normal
			int ItemMax;		
			int ItemSeleccionado =1; //No puede salir el disparo normal
			
			if(IsBoss)
			{
				ItemMax = 4;
			}
			else
			{
				ItemMax = 6;
			}
			
			// The int Random.Range leaves out the maximum, so bosses draw 1 to 3 and others 1 to
			// 5. flameThrower and ballGun never drop in a boss fight.
			ItemSeleccionado = Random.Range(ItemMin,ItemMax);
			
			switch (ItemSeleccionado)		
			{
				case 1 : 
				CambioSprite.sprite = tripleGun;
				break;

				case 2 : 
				CambioSprite.sprite = machineGun;
				break;

				case 3 : 
				CambioSprite.sprite = spikeGun;
				break;

				case 4 : 
				CambioSprite.sprite = flameThrower;
				break;

				case 5 : 
				CambioSprite.sprite = ballGun;
				break;
		
				default : 
				break;			
			}
			
			// The same number picks the sprite shown and the weapon given, so the case numbers
			// must stay in step with CambiarArmaItem.
			Disparo.CambiarArmaItem(ItemSeleccionado); //Cambia el arma sin el efecto
			ScriptArmaCamara.gameObject.SetActiveRecursively(true); //Los efectos de cambio de arma en la camara			
			DestroyObject(gameObject);
		}	
	}

	void OnBecameVisible () //Chequea que este dentro de la cámara para mostrar 
	{
		enabled = true;
		// The animator is fetched only once the item is first seen, so it must be on this object.
		Animacion = GetComponent< tk2dSpriteAnimator >();
		Animacion.Play();
	}	

	void OnBecameInvisible () 
	{
		DestroyObject(gameObject);
	}
}
