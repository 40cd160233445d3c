/*
 * The static instance relays button presses by raising OnPressButton with the pressed object. A
 * handler must subscribe first, because raising an event with no subscribers throws.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{

		[HideInInspector]
		public static ButtonManager instance;

		void Awake ()
		{
				instance = this;
		}

		public delegate void PressButtonDelegate (GameObject objeto);

		public event PressButtonDelegate OnPressButton;

		public void OnInitPressButton (GameObject objeto)
		{
		
				OnPressButton (objeto);
		}
}
