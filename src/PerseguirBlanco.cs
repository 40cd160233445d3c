/*
 * Drives a boss at a fixed 15 units/s to the right while pulling its height toward NuevoY.
 * ActivarDisparo suspends the vertical pull for 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class PerseguirBlanco : MonoBehaviour {
    public Transform PosicionDot;

    private Transform MyTransform;
    private Rigidbody MyRigidbody;
    private bool Disparo;
    private float DistanciaY;
    private float NuevoY;

    // Use this for initialization
    void Start () {
        MyRigidbody = rigidbody;
        MyTransform = transform;
    }
	
	// Update is called once per frame
	void Update () {
        if (!Disparo) {
            MoverBoss();
        }
        else
        {
            // While firing, vertical speed is forced to 0, holding the current height.
            MyRigidbody.velocity = new Vector3(15f, 0f, 0f);
        }
	}
    void MoverBoss () {
        DistanciaY = MyTransform.position.y - NuevoY;
        // Vertical speed is proportional to the gap. At y = 3 with NuevoY = 1, DistanciaY is 2 and
        // the vertical velocity is −2, so the boss slows as it nears the target.
        MyRigidbody.velocity = new Vector3(15f, -DistanciaY, 0f);
    }
    public void ActivarDisparo()
    {
        Disparo = true;
        StartCoroutine(ActivarNoDisparo());
    }
    IEnumerator ActivarNoDisparo()
    {
        yield return new WaitForSeconds(0.5f);
        Disparo = false;
    }
    public void NuevaPosicion(float ValorY)
    {
        NuevoY = ValorY;
        Debug.Log(ValorY);
    }
}
