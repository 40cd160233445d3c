/*
 * Keeps one object alive across scenes that maps the Android back button (Escape) to an action
 * chosen by the index of the last loaded scene. Awake keeps the first instance and destroys later
 * copies. OnLevelWasLoaded records each new scene index, and Update reads it when Escape goes
 * down.
 */
using UnityEngine;

public class BackAndroidManager : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to wake; later copies check it and remove themselves.
    /// </summary>
    public static BackAndroidManager instance;
    /// <summary>
    /// Holds 0 until OnLevelWasLoaded runs, and 0 matches no case below.
    /// </summary>
    private int nivelCargado;

    void Awake()
    {
        // A second instance destroys its own object and leaves the static reference alone.
        if (instance)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        // Only the surviving instance reaches this line, so exactly one handler lives on through
        // scene changes.
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded(int indiceNivel)
    {
        nivelCargado = indiceNivel;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Index 2 quits. Indices 3, 4, 7, 10, 13, 16, 19, 21, 23, 25, 26 and 30 to 34 load
            // MainMenu. Indices 5, 6, 8, 11, 12, 14, 17, 18, 20, 24 and 27 to 29 pause the game.
            // Any other index, such as 0, 1, 9, 15, 22 or anything above 34, does nothing.
            switch (nivelCargado)
            {
                case 2: Application.Quit();
                    break;
                case 3:
                    Application.LoadLevel("MainMenu");
                    break;
                case 5:
                    // Pause scenes need an active GameObject named Pause that carries PausaDot;
                    // GameObject.Find returns null when there is none, and this call then throws.
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
                case 6:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
                case 4:
                    Application.LoadLevel("MainMenu");
                    break;
                case 7:
                    Application.LoadLevel("MainMenu");
                    break;
                case 8:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 10:
                	Application.LoadLevel("MainMenu");
               	    break;
				case 11:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 12:
                	GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 13:
                    Application.LoadLevel("MainMenu");
                    break;
				case 14:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 16:
                    Application.LoadLevel("MainMenu");
                    break;
				case 17:
                	GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 18:
                	GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                   	break;
				case 19:
                    Application.LoadLevel("MainMenu");
                    break;
				case 20:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 21:
                    Application.LoadLevel("MainMenu");
                    break;
				case 23:
                    Application.LoadLevel("MainMenu");
                    break;
				case 24:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 25:
                    Application.LoadLevel("MainMenu");
                    break;
				case 26:
                    Application.LoadLevel("MainMenu");
                    break;
				case 27:
            	    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 28:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 29:
                    GameObject.Find("Pause").GetComponent<PausaDot>().PausarJuego();
                    break;
				case 30:
                	Application.LoadLevel("MainMenu");
                    break;
				case 31:
                    Application.LoadLevel("MainMenu");
                    break;
				case 32:
                    Application.LoadLevel("MainMenu");
                    break;
				case 33:
                    Application.LoadLevel("MainMenu");
                    break;
				case 34:
                    Application.LoadLevel("MainMenu");
                    break;
            }
        }
    }


}
