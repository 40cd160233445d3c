/*
 * Moves the object along the Waypoints path with a linear iTween lasting TimeMove seconds, issued
 * one frame after Start. When IsGusano is set, completing the path calls ActivarGusano, which
 * hands movement to the MoverGusano on the same object. Becoming visible plays ClipStart and the
 * sprite animation.
 */
using UnityEngine;
using System.Collections;

public class PruebaInterpolacion : MonoBehaviour {

	public float TimeMove = 3f;
	private float tparam;
	public Transform[] Waypoints;
	private tk2dSpriteAnimator Animacion;
	public bool IsGusano;
	public AudioClip ClipStart;
	private MoverGusano ScriptGusano;

	void Start()
	{
		StartCoroutine(Delay());
		if(IsGusano)
		{
			ScriptGusano = GetComponent<MoverGusano>();
		}
	}

	IEnumerator Delay()
	{
		// StartCoroutine returns at this yield, so Start has fetched ScriptGusano before any tween
		// is issued.
		yield return null;
		iTween.MoveTo(gameObject, iTween.Hash("path", Waypoints, "time", TimeMove, "easetype", "linear"));
		if(IsGusano == false)
		{
			iTween.MoveTo(gameObject, iTween.Hash("path", Waypoints, "time", TimeMove, "easetype", "linear"));
		}
		else
		{
			iTween.MoveTo(gameObject, iTween.Hash("path", Waypoints, "time", TimeMove, "easetype", "linear","oncomplete", "ActivarGusano"));

		}
	}


	/// <summary>
	/// Called by iTween when the path ends and requires IsGusano so that ScriptGusano is set.
	/// </summary>
	void ActivarGusano()
	{
		ScriptGusano.ActivarGusano();
	}



	void OnBecameVisible()
	{
		this.enabled = true;
		AudioSource.PlayClipAtPoint(ClipStart, transform.position);
		Animacion = GetComponent<tk2dSpriteAnimator>();
		Animacion.Play();
	}
	
	void OnBecameInvisible()
	{
		this.enabled = false;
		Animacion.Stop();
	}

}
