/*
 * Counts DarPremio calls and, once TotalEnemies have arrived, spawns ObjetoItem at the last
 * position passed in and then destroys its own object.
 */
using UnityEngine;

public class ControlarArray : MonoBehaviour 
{
    public GameObject[] Enemies;
    public GameObject ObjetoItem;
    public int TotalEnemies = 9;
    private int Indice;
    private Vector3 PosUltimoEnemigo;

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // With the default of 9, the ninth DarPremio call triggers the item on the next frame.
        if (Indice == TotalEnemies)
        {
            Instantiate(ObjetoItem, PosUltimoEnemigo, Camera.main.transform.rotation);
            DestroyObject(this.gameObject);
        }
    }

    public void DarPremio(Vector3 PosicionPremio)
    {
        PosUltimoEnemigo = PosicionPremio;
        Indice++;
    }
}
