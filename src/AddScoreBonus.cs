/*
 * Counts a bonus score upward on a Text label. It starts from the persistent accumulated score and
 * adds 50 every 0.1 s between ComenzarScore and TerminarScore, then writes the total back.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddScoreBonus : MonoBehaviour
{
		public int Score;
		protected int TotalScore;
		protected Text TextoScore;
		protected ScoreAcumuladoScript ScriptScore;

		void Start ()
		{
		
				ScriptScore = GameObject.Find ("AcumulacionScore").GetComponent<ScoreAcumuladoScript> ();
				//coger el total del score
				TotalScore = ScriptScore.ScoreAcumulado;
				TextoScore = GetComponent<Text> ();

		}

		public void ComenzarScore ()
		{

				InvokeRepeating ("AumentarScore", 0.1f, 0.1f);
		}

		void AumentarScore ()
		{

				TotalScore += 50;



				TextoScore.text = "Score \n" + TotalScore.ToString ();

		}

		/// <summary>
		/// Pushes the counted total to ManejadorNiveles and to the persistent score before stopping
		/// the repeat. About 1 s of counting adds 500.
		/// </summary>
		public void TerminarScore ()
		{

				ManejadorNiveles Niveles = GameObject.Find ("ManejadorNiveles").GetComponent<ManejadorNiveles> ();
				Niveles.SubirPuntuacion (TotalScore);

				ScriptScore.ScoreAcumulado = TotalScore;

				CancelInvoke ("AumentarScore");
		}
}
