/*
 * A pickup that reacts when the Player touches it: it plays a sound, spawns a pooled explosion,
 * raises the player's complementary weapon one step and destroys itself.
 */
using System;
using UnityEngine;

public class AddCompl : MonoBehaviour
{
	public AudioClip SonidoItem;
	
	public tk2dSprite SpriteComplArma;
	
	private DisparoSelectivoIphone ScriptDisparos;
	
	private PoolStardust ScriptPool;
	
	private void Awake()
	{
		this.ScriptPool = GameObject.Find("PoolMuerteStardust").GetComponent<PoolStardust>();
	}
	
	private void OnTriggerEnter(Collider other)
	{
		// The player's shooting script is looked up on every trigger contact, before the tag is
		// checked.
		this.ScriptDisparos = GameObject.FindGameObjectWithTag("Player").GetComponent<DisparoSelectivoIphone>();
		if (other.gameObject.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(this.SonidoItem, base.transform.position);
			this.ScriptPool.CrearExplosion(base.transform.position);
			// The first pickup repaints the sprite and sets ArmaCompl2. Any later pickup sets
			// ArmaCompl3, so a third pickup only sets it true again.
			if (this.ScriptDisparos.ArmaCompl2)
			{
				this.ScriptDisparos.ArmaCompl3 = true;
			}
			else
			{
				this.ScriptDisparos.PintarSpriteCompl();
				this.ScriptDisparos.ArmaCompl2 = true;
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	
}
