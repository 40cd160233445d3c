/*
 * Controls a boss target that fades in over about 1.1 seconds while moving right at 15 units per
 * second. In its last behaviour it also steers vertically toward the player. While DentroBlanco is
 * set, a player inside its trigger triggers QuitarCorazon and both hit animations on every stay
 * callback. ActivarDanyo arms the damage and destroys the object 0.1 seconds later.
 * ActivarUltimoComportamiento switches to tracking, then arms the damage after four seconds and
 * destroys the object one second after that.
 */
using UnityEngine;
using System.Collections;
public class ManejadorBlancoBoss4 : MonoBehaviour
{
    private Color ColorFinal;
    private float Alpha; private float tparam;
    private tk2dSprite SpriteCambiar;
    private bool Enabled;
    protected Transform Dot;
    private Transform MyTransform;
    private bool DentroBlanco;
    protected DibujadorCorazones ScriptCorazones;
    Animation Anim;
    Animation AnimArma;
    public bool UltimoComportamiento;
    void Awake()
    {
        // Objects tagged Player and named DibujadorCorazones and ArmaDotMano must already exist
        // when Awake runs.
        Dot = GameObject.FindGameObjectWithTag("Player").transform;
        ScriptCorazones = GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>();
        AnimArma = GameObject.Find("ArmaDotMano").GetComponent<Animation>();
        Anim = Dot.GetComponent<Animation>();
    }

    void Start()
    {
        SpriteCambiar = GetComponent<tk2dSprite>();
        Enabled = true;
        MyTransform = transform;
    }
    void Update()
    {
        if (Enabled)
        {
            // At 0.9 per second, full alpha comes after about 1.1 seconds; tparam is never reset,
            // so the fade runs only once.
            tparam += Time.deltaTime * .9f;
            Alpha = Mathf.Lerp(0f, 1.0f, tparam);
            SpriteCambiar.color = new Color(1f, 1f, 1f, Alpha);
            if (tparam >= 1)
            {
                Enabled = false;
            }
        }
        if (!UltimoComportamiento)
        {
            gameObject.rigidbody.velocity = new Vector2(15, 0);
        }
        else
        {
            MoverBoss();
        }
    }

    void MoverBoss()
    {
        Vector3 DotPosition = Dot.position;
        // The vertical velocity equals the gap to the player: 2 units above gives -2, pulling the
        // boss down, and the pull shrinks as it closes in.
        float EjeY = MyTransform.position.y - DotPosition.y;
        gameObject.rigidbody.velocity = new Vector3(15, -EjeY, 0);

    }

    public void ActivarDanyo()
    {
        DentroBlanco = true;
        DestroyObject(gameObject, 0.1f);
    }

    public void PararBlanco()
    {
        // Clearing the flag returns Update to plain rightward motion, but a ComportamientoFinal
        // coroutine that has already started keeps running.
        UltimoComportamiento = false;
    }

    public void ActivarUltimoComportamiento()
    {
        UltimoComportamiento = true;
        StartCoroutine(ComportamientoFinal());
    }

    IEnumerator ComportamientoFinal()
    {
        yield return new WaitForSeconds(4.0f);
        DentroBlanco = true;
        DestroyObject(gameObject, 1.0f);
    }

    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Player" && DentroBlanco)
        {
            ScriptCorazones.QuitarCorazon(true);
            Anim.Play();
            AnimArma.Play();
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            // Leaving the trigger disarms the damage, so re-entering does no harm until something
            // sets DentroBlanco again.
            DentroBlanco = false;
        }
    }
}
