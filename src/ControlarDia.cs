using UnityEngine;

using System;

/// <summary>
/// Tracks consecutive daily launches, growing the daily gift per day up to a cap.
/// </summary>
public class ControlarDia : MonoBehaviour
{
    private DateTime dateTimeNow;
    private DateTime date;
    private DateTime startDate;

    protected int Level;

    GameObject go;

    void OnLevelWasLoaded(int LevelCargado) //Esta la llama la función OnLevelWasLoaded para cuando se cargue un nivel diferente
    {
        Level = LevelCargado;
    }

    void Start()
    {
        if (PlayerPrefs.HasKey("StartDate") == false) //Las he inicializado para que si no hay startdate, ponga la fecha actual, y el regalo a 1 y no para, el ActivarDaily, ya que no es usado y su valor es 0 por defecto
        {
            startDate = DateTime.Today.Date; //startDate lo inicializo con el dia de hoy
            PlayerPrefs.SetString("StartDate", DateTime.Today.Date.ToString());//Guardo en startdate el dia de hoy con fecha y hora
            PlayerPrefs.SetInt("RegaloDaily", 1); //Pongo el numero de regalo a 1 para que la siguiente vez que se abra de 1 dia luego salga St1
        }
        else //Si si que hay startdate, entonces lo leo
            startDate = DateTime.Parse(PlayerPrefs.GetString("StartDate"));

        dateTimeNow = DateTime.Now; //guardo en dateTime el dia de hoy con fecha y hora

        int d = 0;
        // Comparing dates only, so a launch at 23:59 and another at 00:01 count as one day apart.
        d = (dateTimeNow.Date - startDate.Date).Days;//Guardo en D la diferencia de dias entre el dia actual con hora y el de startdate

        // Zero or negative days leave the streak untouched, so reopening the same day gives
        // nothing.
        if (d == 1) //Pasa 1 dia desde la última vez que se abrió el juego
        {
            PlayerPrefs.SetString("StartDate", DateTime.Now.ToString());//Guardo la fecha actual, para en el dia siguiente comprobar la fecha con esta
            PlayerPrefs.SetInt("ActivarDaily", 1); //Gancho que tenemos que poner al menu de opciones, para activar la jugada diaria.

            int RegaloDaily = PlayerPrefs.GetInt("RegaloDaily");
            RegaloDaily++;

            // Gift caps at 5: with a stored 5, the next day stays at 5.
            if (RegaloDaily > 5)
                RegaloDaily = 5;

            PlayerPrefs.SetInt("RegaloDaily", RegaloDaily);
        }
        else if (d >= 2) //Si abre de la jugada diaria y esta ha pasado 2 o más dias, se vuelve a resetear la cuenta y la semana.
        {
            PlayerPrefs.SetInt("RegaloDaily", 1);
            PlayerPrefs.SetInt("ActivarDaily", 1); //Gancho que tenemos que poner al menu de opciones, para activar la jugada diaria.
            PlayerPrefs.SetInt("RegaloCompletado", 0);

            PlayerPrefs.SetString("StartDate", DateTime.Now.ToString());//Guardo la fecha actual, para en el dia siguiente comprobar la fecha con esta
        }
    }
}
