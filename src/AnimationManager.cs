/*
 * Plays the character's walk, fly, fall, die, idle, sand-walk and bubble-idle clips on a
 * tk2dSpriteAnimator, picking each clip name from the costume saved under the TrajeDot preference.
 * Each public method plays a clip, stores a numeric code in AnimClip (0 walk, 1 fly, 2 die, 3
 * fall, 4 idle, 5 sand walk, 8 bubble idle) and clears the animator's completion callback.
 * HitCompleteDelegate reads that code back to replay the matching clip.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour
{

	public tk2dSpriteAnimator animDot;
	public int AnimClip;
	/// <summary>
	/// Stays empty when the preference key is missing. Any value other than Robot, Normal or Mosca
	/// matches no branch, so most methods then play nothing but still update AnimClip.
	/// </summary>
	protected string TrajeDot = string.Empty;
	
	// Use this for initialization
	void Awake () {
		animDot = GetComponent<tk2dSpriteAnimator>();
		
		if(PlayerPrefs.HasKey("TrajeDot"))
		{
			TrajeDot = PlayerPrefs.GetString("TrajeDot");
		}
	}

	public void Caminar()
	{
		if (TrajeDot == "Robot")
		{
			animDot.Play("WalkRobot");
		}
		else if (TrajeDot == "Normal")
		{
			animDot.Play("Walk");
		}
		else if (TrajeDot == "Mosca")
		{
			animDot.Play("WalkMosca");
		}
		AnimClip = 0;
		animDot.AnimationCompleted = null;
	}

	public void Volar()
	{
		// Skips replaying when the animator's DefaultClipId already equals 1. Caer, Quieto,
		// CaminarArena and QuietoBurbuja use the same guard with their own numbers; Caminar and
		// Morir have no such check.
		if(animDot.DefaultClipId != 1)
		{
			if (TrajeDot == "Robot")
			{
				animDot.Play("FlyRobot");
			}
			else if (TrajeDot == "Normal")
			{
				animDot.Play("Fly");
			}
			else if (TrajeDot == "Mosca")
			{
				animDot.Play("FlyMosca");
			}
			AnimClip = 1;
			animDot.AnimationCompleted = null;
		}
	}

	public void Caer()
	{
		if(animDot.DefaultClipId != 3)
		{
			if (TrajeDot == "Robot")
			{
				animDot.Play("FallRobot");
			}
			else if (TrajeDot == "Normal")
			{
				animDot.Play("Fall");
			}
			else if (TrajeDot == "Mosca")
			{
				animDot.Play("FallMosca");
			}
			AnimClip = 3;
			animDot.AnimationCompleted = null;
		}
	}

	public void Morir()
	{
		// Die has no costume variant, so it plays whatever TrajeDot holds.
		animDot.Play("Die");
		AnimClip = 2;
		animDot.AnimationCompleted = null;
	}

	public void Quieto()
	{
		if(animDot.DefaultClipId != 4)
		{
			// Plays Idle first, so an empty or unknown costume still shows an idle clip; Robot and
			// Mosca then replace it at once.
			animDot.Play("Idle");
			if (TrajeDot == "Robot")
			{
				animDot.Play("IdleRobot");
			}
			else if (TrajeDot == "Normal")
			{
				animDot.Play("Idle");
			}
			else if (TrajeDot == "Mosca")
			{
				animDot.Play("IdleMosca");
			}
			AnimClip = 4;
			animDot.AnimationCompleted = null;
			
		}
	}

    public void CaminarArena()
    {
		if (animDot.DefaultClipId != 5)
		{
			if (TrajeDot == "Robot")
			{
				animDot.Play("WalkRobot");
			}
			else if (TrajeDot == "Normal")
			{
				// Only the Normal costume has a dedicated sand clip; Robot and Mosca reuse their
				// ordinary walk clips.
				animDot.Play("DesiertoWalk");
			}
			else if (TrajeDot == "Mosca")
			{
				animDot.Play("WalkMosca");
			}
			AnimClip = 5;
			animDot.AnimationCompleted = null;
			
		}
    }

	public void QuietoBurbuja()
	{
		if(animDot.DefaultClipId != 8)
		{
			if (TrajeDot == "Robot")
			{
				animDot.Play("IdleRobot");
			}
			else if (TrajeDot == "Normal")
			{
				animDot.Play("IdleBurbuja");
			}
			else if (TrajeDot == "Mosca")
			{
				animDot.Play("IdleMosca");
			}
			AnimClip = 8;
			animDot.AnimationCompleted = null;
		}
    }
    
    

	/// <summary>
	/// Replays the clip for the code stored in AnimClip, using the same costume lookup as the
	/// public methods. Code 8 has no branch here, so nothing plays for it.
	/// </summary>
	void HitCompleteDelegate( tk2dAnimatedSprite sprite, int clipId)
	{
		if(AnimClip == 0)
		{
			if (TrajeDot == "Robot") 
			{ 
				animDot.Play("WalkRobot"); 
			}
			else if (TrajeDot == "Normal")
			{ 
				animDot.Play("Walk"); 
			}
			else if (TrajeDot == "Mosca") 
			{ 
				animDot.Play("WalkMosca"); 
			}
		}
		if(AnimClip == 1)
		{
			if (TrajeDot == "Robot")
			{ 
				animDot.Play("FlyRobot");
			}
			else if(TrajeDot == "Normal")
			{ 
				animDot.Play("Fly"); 
			}
			else if (TrajeDot == "Mosca")
			{ 
				animDot.Play("FlyMosca"); 
			}
		}
		if(AnimClip == 2)
		{ 
			animDot.Play("Die"); 
		}
		if(AnimClip == 3)
		{
			if(TrajeDot == "Robot")
			{ 
				animDot.Play("FallRobot");
			}
			else if (TrajeDot == "Normal")
			{ 
				animDot.Play("Fall"); 
			}
			else if (TrajeDot == "Mosca")
			{ 
				animDot.Play("FallMosca"); 
			}
		}
		if(AnimClip == 4)
		{
			if(TrajeDot == "Robot")
			{ 
				animDot.Play("IdleRobot"); 
			}
			else if(TrajeDot == "Normal")
			{ 
				animDot.Play("Idle"); 
			}
			else if(TrajeDot == "Mosca")
			{ 
				animDot.Play("IdleMosca");
			}
		}
		if(AnimClip == 5)
		{
			if(TrajeDot == "Robot")
			{ 
				animDot.Play("WalkRobot"); 
			}
            else if (TrajeDot == "Normal")
            { 
            	animDot.Play("DesiertoWalk"); 
            }
            else if (TrajeDot == "Mosca")
            { 
            	animDot.Play("WalkMosca"); 
            }
		}
	}
}
