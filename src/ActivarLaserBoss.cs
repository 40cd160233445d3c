/*
 * Plays one timed laser attack per enable: a one-second charge fades the sprite and sound in, then
 * the laser object shows for half a second and the component disables itself. Update drives the
 * fade while Enable is set, and the coroutines end the fade and chain into the firing.
 */
using UnityEngine;
using System.Collections;

public class ActivarLaserBoss : MonoBehaviour
{
	public bool Enable;
	private float tparam;
	
	private Color ColorCanyon;
	private tk2dSprite Sprite;
	private float Alpha;
	
	public GameObject Laser;
	
	private AudioSource AudioLaser;
	public AudioClip ClipLaser;
	public AudioClip ClipCarga;
	
	public tk2dSprite FuegoCanyon;
    // Use this for initialization
    void OnEnable()
	{
		AudioLaser = GetComponent<AudioSource>();
		Sprite = GetComponent<tk2dSprite>();
		Enable = true;
		FuegoCanyon.renderer.enabled = false;
		AudioLaser.Play();
		StartCoroutine(ControlarTiempo());
    }

    // Update is called once per frame
    void Update ()
	{
		if(Enable == true)
		{
			// At rate 2, tparam reaches 1 after 0.5 s (0.25 s gives alpha 0.5); Lerp clamps, so
			// the rest of the charge stays at full alpha and volume.
			tparam += Time.deltaTime * 2;
			AudioLaser.volume = Mathf.Lerp(0f, 1, tparam);
			
			Alpha = Mathf.Lerp(0f, 1, tparam);
			Sprite.color = new Color(1f, 1f, 1f, Alpha);
		}
	}
	
	IEnumerator ControlarTiempo()
	{
		yield return new WaitForSeconds(1);
		Enable = false;
		tparam = 0;
		
		AudioLaser.clip = ClipLaser;
		if(AudioLaser.isPlaying == false)
		{
			AudioLaser.Play();
		}
		StartCoroutine(DispararLaser());
	}
	
	IEnumerator DispararLaser()
	{
		Sprite.color = new Color(1f, 1f, 1f, 0f);
		Laser.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		FuegoCanyon.renderer.enabled = true;
		AudioLaser.volume = 0f;
		AudioLaser.clip = ClipCarga;
		
		Laser.SetActive(false);
		Sprite.color = new Color(1f, 1f, 1f, 0f);
		this.enabled = false;
		
	}
}
