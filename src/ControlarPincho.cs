/*
 * When the Player touches this trigger, hides Pistola's renderer, removes a heart through
 * DibujadorCorazones and starts a timed knockback: for duration seconds Update pushes Dott's
 * CharacterController and shakes Cam1, then clears Trigger.
 */
using UnityEngine;

public class ControlarPincho : MonoBehaviour
{
    public GameObject Dott;
    CharacterController controller;

    public GameObject Cam1;
    bool Trigger;
    float duration = 0.5f;
    float startTime;

    public GameObject Corazones;
    private DibujadorCorazones ScriptCorazones;

    public tk2dSprite Pistola;
	
	void Start() 
	{
        ScriptCorazones = Corazones.GetComponent<DibujadorCorazones>();
        controller = Dott.gameObject.GetComponent<CharacterController>();
	}

    void Update()
    {
        if (Trigger)
        {
            // At -20 units per second along x, the half-second window moves Dott about 10 units
            // left.
            Knockback(new Vector3(-20f, 0, 0));
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Pistola.renderer.enabled = false;
            startTime = Time.time;
            Trigger = true;
            ScriptCorazones.QuitarCorazon(true);
        }
    }

    void Knockback(Vector3 direction)
    {
        // Let the function run for the given duration.
        if (Time.time < startTime + duration)
        {
            // Apply the push!
            controller.Move(direction * Time.deltaTime);
            // This runs on every frame of the window, so a new shake is requested each frame.
            iTween.ShakeRotation(Cam1, new Vector3(3, 0, 0), 1f);
        }
        else
        {
            // Knockback completed!
            Trigger = false;
        }
    }
}
