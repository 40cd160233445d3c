/*
 * Keeps the in-level score and stardust counters and their labels. Awake finds the score and
 * stardust texts and the AcumulacionScore accumulator, shows its current total and reads the saved
 * high score. SubirPuntuacion shows each new score and raises the in-memory record, setting flags
 * at three thresholds. SubirStardust adds each pickup to the level count and to the saved
 * TotalStardusts.
 */
using UnityEngine;
using UnityEngine.UI;


public class ManejadorNiveles : MonoBehaviour {

	GameObject TextoInstanciado;
	GameObject[] NuevoObjetoScore;
	Text TextScore;

	public int Score =0;
	public int Stardust=0;
	public int Diferencia =0;

	public AudioClip ClipAro;

	public GameObject Arma;
	ArmasEstado Armas;

	float TiempoScore;

	int TotalStardust=0;
	int NumDisparos=0;
	int NumEnemigosMuertos=0;
	Text TextStardust;

	int HighScore=0;

	ScoreAcumuladoScript ScriptScore;

	bool Logro2=false;
	bool Logro3= false;
	bool Logro4=false;
	

	
	void Awake () {

		TextScore=GameObject.Find("GuiScore").GetComponent<Text>();
		TextStardust=GameObject.Find("GuiStardust").GetComponent<Text>();
		ScriptScore = GameObject.Find("AcumulacionScore").GetComponent<ScoreAcumuladoScript>();
		
		TextScore.text="Score \n" + ScriptScore.ScoreAcumulado.ToString();
		
		TextStardust=TextStardust.GetComponent<Text>();

		Armas=Arma.GetComponent<ArmasEstado>();

		HighScore= PlayerPrefs.GetInt("DatosScore");
	}
	
	

	//Recibe el score, lo muestra en pantalla y actualiza el récord

	public void SubirPuntuacion(int ScoreRecibido){
		
		TextScore.text="Score \n" + ScoreRecibido;
		
			// The record changes only in memory; DatosScore is read in Awake but not written here.
			if(ScoreRecibido > HighScore){
				HighScore=ScoreRecibido;
				// Each flag is set at most once; a score of 210000 sets Logro2 and Logro3 but not
				// Logro4.
				if(ScoreRecibido >= 150000 && !Logro2){
					Logro2=true;
				}
				if(ScoreRecibido >=200000 && !Logro3){
					Logro3=true;
					}
				if(ScoreRecibido >=250000 && !Logro4){
					Logro4=true;
					}
			}
		

	}
		
	//Suma el stardust que recoge el jugador (doble si está activo el doble valor)

	public void SubirStardust(){

		// Any nonzero DobleValor doubles the value of each pickup.
		int DobleNum= PlayerPrefs.GetInt("DobleValor");

		if(DobleNum==0){
			Stardust ++;
		}
		else {
			Stardust +=2;
			}
		
		// Diferencia counts pickups, not value: two pickups with DobleValor on give Stardust 4 but
		// Diferencia 2.
		Diferencia ++;


		// The saved total is reread before adding, so the stored value is what grows; without the
		// key, the field's own value is used.
		if(PlayerPrefs.HasKey("TotalStardusts")){
			TotalStardust=PlayerPrefs.GetInt("TotalStardusts");
		}
		if(DobleNum==0){
		TotalStardust ++;
		}
		else {
		
			TotalStardust +=2;
		}
		PlayerPrefs.SetInt("TotalStardusts",TotalStardust);
		TextStardust.text=Stardust.ToString();
		if(Stardust==400){
			}



		
	}


}
