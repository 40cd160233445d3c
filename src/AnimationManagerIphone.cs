/*
 * Each frame picks a tk2d clip from AnimClip (0 walk, 1 jump, 2 hit, 3 shoot) and plays it.
 * Switches are held back by a timestamp that Hit sets and by the shot time read from
 * DisparoSelectivoIphone on the same object.
 */
using UnityEngine;

public class AnimationManagerIphone : MonoBehaviour {
	public tk2dSpriteAnimator anim;
	public int  AnimClip;
	private float TiempoFrame ;
	void Start ()
	{
		
	}
	
	void Update () 
	{
		if (AnimClip == 0)
			Caminar();
		if (AnimClip == 1)
			Saltar();
		if (AnimClip == 2)
			Hit ();
		if (AnimClip == 3)
			Disparar ();
	
	
	}
	

	void Caminar()
	{
		DisparoSelectivoIphone ControlDisparo = GetComponent<DisparoSelectivoIphone>();
			// && binds tighter than ||. Walk may start when the default clip isn't 0 and the hit
			// lock has expired, or when the default clip is 3 and the shot time has passed.
			if(anim.DefaultClipId != 0 && Time.time > TiempoFrame || anim.DefaultClipId == 3 && Time.time > ControlDisparo.TiempoDisparo )
			{
				// If the shot time is still ahead, Shoot keeps playing instead of Walk.
				if(ControlDisparo.TiempoDisparo < Time.time)
				{	
					anim.Play("Walk");
					AnimClip = 0;
					anim.AnimationCompleted = null;
				}
				else 
				{
					Disparar ();
				
				}
			}
		
	}
	
	void Saltar()
	{
		if(anim.DefaultClipId != 1 && Time.time > TiempoFrame)
		{
			anim.Play("Jump");
			AnimClip = 1;
			anim.AnimationCompleted = null;
		}
	}
	
	void Hit()
	{
		if(anim.DefaultClipId != 2 && Time.time > TiempoFrame)
		{
			anim.Play("Hit");
			AnimClip = 2;
			anim.AnimationCompleted = null;
			// Blocks Walk, Jump and Hit for 0.8 s: a hit at t=10 holds them until t=10.8. Disparar
			// ignores this lock.
			TiempoFrame = Time.time + 0.8f;
		}
	}
	
	void Disparar()
	{
		anim.Play("Shoot");
		AnimClip = 3;
	}
	
	void HitCompleteDelegate(tk2dSpriteAnimator sprite, int clipId)
	{
		if(AnimClip == 0) anim.Play("Walk");
		if(AnimClip == 1) anim.Play("Jump");
		if(AnimClip == 2) anim.Play("Hit");
		if(AnimClip == 3) anim.Play("Shoot");
	}
}
