/*
 * On first launch, seeds saved stardust, outfit and purchase values, then shows the stored
 * stardust total in the attached UI Text; ActualizarStardust can be called again later to refresh
 * the label.
 */
using UnityEngine;

using UnityEngine.UI;

public class ContadorStardust : MonoBehaviour 
{
    public bool IsPowerUp;

    void Start()
    {
        // The marker key makes this seeding run only once per saved profile.
        if (PlayerPrefs.HasKey("PrimerosStardusts") == false)
        {
            PlayerPrefs.SetInt("PrimerosStardusts", 1);
            PlayerPrefs.SetInt("TotalStardusts", 999999999);
            PlayerPrefs.SetString("TrajeDot", "Normal");
            PlayerPrefsX.SetBoolArray("TrajeComprado", new bool[] { false, false });
        }
        ActualizarStardust(false);
    }

    public void ActualizarStardust(bool Pausa)
    {
        int StardustsTotales = 0;

        // If the key is absent, the label shows 0.
        if (PlayerPrefs.HasKey("TotalStardusts") == true)
            StardustsTotales = PlayerPrefs.GetInt("TotalStardusts");

        GetComponent<Text>().text = StardustsTotales.ToString();

    }

}
