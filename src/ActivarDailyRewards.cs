/*
 * When the scene loads with the saved "ActivarDaily" flag at 1, slides the daily panel in, clears
 * the flag and starts fading the cover sprite of the slot given by the saved "RegaloDaily" value.
 * Update then runs the fade and unlocks that slot's BotonDaily when it ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivarDailyRewards : MonoBehaviour
{

		protected float tparam;
		protected bool Activo;
		protected float Alpha;
		public Image[] SpriteInicial;
		public Text[] LabelFinal;
		protected int Indice;
		public AnimarPowerUp ScriptPowerUp;

		void Awake ()
		{
				//capturar valor del sistema
				int Prender = PlayerPrefs.GetInt ("ActivarDaily");

				//si activar daily es igual a 1
				if (Prender == 1) {

						//abrir Daily
						ScriptPowerUp.AnimarInicio ();
						//colocar en cero daily
						PlayerPrefs.SetInt ("ActivarDaily", 0);
						//capturar en daily
						int RegaloDaily = PlayerPrefs.GetInt ("RegaloDaily");
						//activar animacion de daily
						AnimarMenu (RegaloDaily - 1);

				}
		}

		void AnimarMenu (int Index)
		{

				Indice = Index;

				// Only indexes up to 4 start the fade.
				if (Indice <= 4) {

						Activo = true;
				}
		}

		void Update ()
		{

				if (Activo) {

						// Doubling deltaTime makes tparam reach 1 in about half a second, so alpha
						// goes from 1 to 0 in that time.
						tparam += Time.deltaTime * 2.0f;

						Alpha = Mathf.Lerp (1.0f, 0.0f, tparam);

						SpriteInicial [Indice].color = new Color (1.0f, 1.0f, 1.0f, Alpha);




						// LabelFinal is indexed only for slots 0 to 3.
						if (Indice <= 3) {
				
								LabelFinal [Indice].enabled = true;
						}
			

						// When the fade ends, the slot's parent BotonDaily is unlocked and its
						// reward activated. Clearing Activo and tparam stops Update from fading
						// again.
						if (tparam >= 1.0f) {
				
								BotonDaily ScriptDaily = SpriteInicial [Indice].transform.parent.GetComponent<BotonDaily> ();
								ScriptDaily.Locked = false;

								ScriptDaily.ActivarRegalo ();

								SpriteInicial [Indice].enabled = false;

								Activo = false;
				
								tparam = 0;

								Indice ++;
			
						}
		

				}
		}
}
