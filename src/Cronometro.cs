/*
 * Counts down a UI Text label once per second from seconds, warning with a sound and red text in
 * the last ten seconds, and calling Dead on the DibujadorCorazones object at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cronometro : MonoBehaviour
{	
	public bool CountdownorChrono;
	public AudioClip CuentaAtras;
	public float seconds = 70;
	private static float timeleft;
	private float startTime = 0;
	private string textTime;
	private float time;
	private Text LabelTime;
	private float guiTime;
	private float minutes;

	void Awake()
	{
		LabelTime = GetComponent<Text>();
	}
		void Start()
		{
		LabelTime.text = seconds.ToString();
		InvokeRepeating("Countdown", 1, 1);
	}
	public void CancelarCuentaAtras()
	{
				CancelInvoke("Countdown");
	}
	void Countdown()
	{
		
		// Decrements before testing: from 70, the seventieth tick stops the repeat, and the
		// warning branch runs on the ticks showing 10 down to 0, eleven in all.
		if ((seconds -= 1) == 0)
		{
			
			CancelInvoke("Countdown");

		}
		LabelTime.text = seconds.ToString();
		if(seconds <= 10)
		{
			AudioSource.PlayClipAtPoint(CuentaAtras, transform.position);
			LabelTime.color = Color.red;
		}
	    if(seconds == 0)
	    {
		DibujadorCorazones ScriptCorazones =  GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
		ScriptCorazones.Dead();
	    }

	}
}
