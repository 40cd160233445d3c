/*
 * Fades a power-up button image in over 0.5 s. A click shows Prefab and freezes time, and setting
 * Apagar fades the image out and destroys the object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Holoville.HOTween;
using UnityEngine.UI;

public class PowerUpBoton : MonoBehaviour,IPointerClickHandler
{
	protected bool Enable;
	protected float tparam;
	protected float Alpha;
	Image spritePowerUp;
	void Awake()
	{
		spritePowerUp = GetComponent<Image>();
	}

	// Use this for initialization
	void Start ()
	{
		Enable = true;
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		Prefab.SetActive(true);
		Time.timeScale = 0f;
	}
	
	public bool Apagar;
	
	public GameObject Prefab;


	// Update is called once per frame
	void Update ()
	{
		
		if(Enable)
		{	
			// tparam rises 2 per second, so alpha goes from 0 to 1 in 0.5 s. It is then reset to 0
			// so a later fade-out starts fresh.
			tparam += Time.deltaTime*2;
			Alpha = Mathf.Lerp(0f,1f,tparam);
			spritePowerUp.color = new Color(1f,1f,1f,Alpha);
			if(tparam >= 1f )
			{
				Enable = false;
				tparam = 0f;
			}
		}
		if(Apagar)
		{	
			// Uses Time.deltaTime, which is zero while timeScale is 0, so the fade stalls during a
			// pause.
			tparam += Time.deltaTime*2;
			Alpha = Mathf.Lerp(1f,0f,tparam);
			spritePowerUp.color = new Color(1f,1f,1f,Alpha);
			if(tparam >= 1f)
			{
				Enable = false;
				DestroyObject(gameObject);
			}
		}
	}
}
