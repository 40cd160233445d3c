/*
 * Drives a level button. Start calls ComprobarBloqueo, which reads the saved lock, crown and
 * completion arrays at NivelDatos and sets the crown, the completed sprites, and the lock and
 * label. A click on an unlocked button may move EscenaACargar one index forward once an intro has
 * been seen. It then sets Fundido, and Update fades the overlay and the music before loading.
 * Worlds load EscenaACargar directly; levels store it in NivelACargar and load index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LoadScene : MonoBehaviour,IPointerClickHandler  {

	
	/// <summary>
	/// Nada means no intro check; every other value's name is read as a PlayerPrefs key.
	/// </summary>
	public enum EscenaIntro{Nada,IntroBoss01,IntroBoss02,IntroBoss03_01,IntroBoss03_02,IntroBoss03_03,IntroBoss04};
	
	public int EscenaACargar;
	public Image Corona;
	public Image Candado;
	
	public int NivelDatos;

	private bool NivelDesbloqueado;

	public Image FundidoNegro;
	private Image SpritePanel;
	public Image SpriteGema;
	public Sprite SpritePanelCompletado;
	public Sprite SpriteGemaConseguida;
	private bool Fundido;
	public EscenaIntro Intro;
	private float tparam;
	public AudioSource AudioJuego;

	public bool IsMundo;

	private bool Pulsado;

	public Text LabelLevel;
	
	
	void Start () {
		SpritePanel=GetComponent<Image>();
		ComprobarBloqueo();
		
	}

	void Update () {
		if(Fundido){

			tparam+=Time.deltaTime * 1.2f;
			FundidoNegro.CrossFadeAlpha(1,1,true);
			// Volume reaches 0 after about 0.83 s, when tparam passes 1 and the load starts.
			AudioJuego.volume=Mathf.Lerp(1,0f,tparam );

			if(tparam>=1f){
				Fundido =false;

				if(IsMundo){
					Application.LoadLevel(EscenaACargar);
					}

				else {
					PlayerPrefs.SetInt("NivelACargar",EscenaACargar);
					Application.LoadLevel(1);
				}

			}
		}


		}
	
	public void ComprobarBloqueo(){

		bool[] BloqueosLevel= new bool[20];
		bool[] Coronas= new bool[20];
		bool[] NivelCompletado = new bool[20];

		// Runs ActivarEstrella on any component of this object that has it, with no error if none
		// does.
		SendMessage("ActivarEstrella",SendMessageOptions.DontRequireReceiver);
		
		BloqueosLevel= PlayerPrefsX.GetBoolArray("DatosBloqueo");
		Coronas= PlayerPrefsX.GetBoolArray("DatosCorona");
		NivelCompletado = PlayerPrefsX.GetBoolArray("DatosNivelCompletado");

		if(Coronas[NivelDatos]){
			
			Corona.enabled=true;

			
			}
		else{
			Corona.enabled=false;
			

			}

		// Completed sprites are only ever set here, never switched back.
		if(NivelCompletado[NivelDatos]){
			
			SpritePanel.sprite =SpritePanelCompletado;
			SpriteGema.sprite=SpriteGemaConseguida;
			
			
		}
		
		if(BloqueosLevel[NivelDatos]){
			Candado.enabled=false;
			LabelLevel.enabled=true;
			SendMessage("ActivarEstrella",SendMessageOptions.DontRequireReceiver);

			NivelDesbloqueado=true;
		}
		else {
			Candado.enabled=true;
			LabelLevel.enabled=false;

			NivelDesbloqueado=false;
		}
		
	}

	public void OnPointerClick (PointerEventData eventData){

		if(NivelDesbloqueado){
			// Pulsado ensures EscenaACargar moves forward at most once, even across repeated
			// clicks.
			if(Intro != EscenaIntro.Nada && !Pulsado){

				Pulsado=true;
				int ValorIntro = PlayerPrefs.GetInt(Intro.ToString());
			
				if(ValorIntro==1){
					// With EscenaACargar 5 and the intro key at 1, index 6 is loaded instead.
					EscenaACargar ++;
				}
			}


			Fundido=true;
				
		}
	}

	void OnClick(){
	
		
	}



		
}
