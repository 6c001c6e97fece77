/*
 * Flies a player-controlled helicopter while the shared flag g.jugando is set. Space and LeftShift
 * raise or lower a vertical thrust value, which FixedUpdate turns into lift, a height ceiling,
 * rotor spin, trail opacity and engine pitch, while Update shows the same value as a power
 * percentage. Forward, back and turn input act only above height 2. The hull child is tilted for
 * show while the physics body itself is kept level. Collisions and trigger zones end the run by
 * writing a code into g.mensajeError, setting g.hayPregunta and clearing g.jugando.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class helicopteroController : MonoBehaviour
{
    public GameObject hull;
    public GameObject aspas;
    public GameObject camarain;
    public GameObject camaraout1;
    public GameObject camaraout2;
    public GameObject trail;
    public GameObject carroceria;
    public GameObject destino1;
    public GameObject destino2;
    public GameObject carroceriaInt;
    public AudioClip atropello;
    public Text textpotencia;
    public Text tmensaje;

    /// <summary>
    /// Current view, 1 to 3; cambioCamara advances it and wraps 4 back to 1.
    /// </summary>
    private int flipcam = 1;
    /// <summary>
    /// Seconds since the last camera change, used to debounce the c key; it only grows while
    /// g.jugando is set.
    /// </summary>
    private float tiempo;
    private float raspasPitch;
    public float fuerzaAvance = 9000;
    public float fuerzaGiro = 40.0f;
    private float aspasPitch = 0.4f;
    private float altura;
    private float anguloRot;
    private float alturaMaxima;
    private int porcentajePotencia;
    private bool subida = false;
    private bool bajada = false;
    private float giro;
    private float alabeo;
    private float cabeceo;
    /// <summary>
    /// Core thrust value: it starts at 7, Space raises it to at most 14, LeftShift lowers it to no
    /// less than 8.5, and Update puts it back to 7 whenever play is stopped.
    /// </summary>
    private float empujeVertical;
    public float fuerzachoquevertical;


    void Start()
    {
        camarain.SetActive(false);
        camaraout1.SetActive(true);
        camaraout2.SetActive(true);
        carroceriaInt.SetActive(false);


        raspasPitch = aspasPitch;

        altura = transform.position.y;
        empujeVertical = 7;
        GetComponent<AudioSource>().pitch = aspasPitch;
        trail.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 0.0f);

        textpotencia.text = "0%";
        destino2.SetActive(false);


    }

    void Update()
    {
        if (!g.jugando)
        {
            // Holding thrust at 7 while not playing means the power reads 23 percent when play
            // resumes.
            empujeVertical = 7;
        }

        if (Input.GetKey("c"))
        {
            // Without the half-second gap, holding c would flip views every frame; cambioCamara
            // resets tiempo, so the views change at most once per 0.5 s of play.
            if (tiempo > 0.5f)
            {
                cambioCamara();
            }
        }


        if (g.jugando)
        {
            tiempo = tiempo + Time.deltaTime;
            // OnCollisionEnter ignores contacts until this running total passes 3.5.
            g.margenerror = g.margenerror + Time.deltaTime;



            // la potencia
            float medioCalc = empujeVertical - 5;
            // Maps thrust to a percentage: thrust 7 gives (7-5)*11 = 22, plus 1 is 23 percent;
            // thrust 14 gives 99 + 1 = 100 percent; thrust 8.5 gives 38.5, truncated to 38, so 39
            // percent.
            float potCalcu = medioCalc * 11;


            porcentajePotencia = (int)potCalcu + 1;

            textpotencia.text = porcentajePotencia.ToString() + "%";


        }







    }



    public void cambioCamara()
    {

        flipcam++;
        if (flipcam == 4)
        {
            flipcam = 1;
        }
        tiempo = 0;
        if (flipcam == 1)
        {
            camaraout1.SetActive(true);
            camarain.SetActive(false);
            carroceriaInt.SetActive(false);
            camaraout2.SetActive(false);
            carroceria.SetActive(true);
        }
        else if (flipcam == 2)
        {
            camaraout1.SetActive(false);
            // The inside view swaps the outer body for the interior model; both outside views show
            // the outer body.
            camarain.SetActive(true);
            carroceriaInt.SetActive(true);
            camaraout2.SetActive(false);
            carroceria.SetActive(false);
        }
        else if (flipcam == 3)
        {
            camaraout1.SetActive(false);
            camarain.SetActive(false);
            carroceriaInt.SetActive(false);
            camaraout2.SetActive(true);
            carroceria.SetActive(true);
        }
    }


    void FixedUpdate()
    {
        if (!g.jugando)
        {
            return;
        }

        altura = transform.position.y;

        subida = false;
        bajada = false;

        // manejador teclas "izq", "arriba",  "abajo"
        subida = Input.GetKey(KeyCode.Space);
        bajada = Input.GetKey(KeyCode.LeftShift);

        giro = Input.GetAxis("Horizontal");

        if (subida == true)
        {
            // The step is 0.02 per physics step, so going from 7 to 14 takes 350 steps of held
            // Space.
            empujeVertical += 0.02f;
            if (empujeVertical > 14)
            {
                empujeVertical = 14;
            }
        }
        if (bajada == true)
        {
            empujeVertical -= 0.02f;
            // The 8.5 floor is only applied while LeftShift is held, so thrust can stay at its
            // starting 7 until a key moves it.
            if (empujeVertical < 8.5f)
            {
                empujeVertical = 8.5f;
            }
        }
        // The height ceiling grows with thrust: 7 gives 0, 8.5 gives 12 and 14 gives 56. Lift is
        // only added below this height, so the craft hovers around it.
        alturaMaxima = (empujeVertical - 7) * 8;

        if (altura < alturaMaxima)
        {
            // VelocityChange adds thrust times fixedDeltaTime straight to the upward velocity in
            // the body's own frame, ignoring mass.
            GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * Time.fixedDeltaTime * empujeVertical, ForceMode.VelocityChange);
        }

        // agrega rotación sobre eje y, para que vuelva a 0
        Vector3 angulo0 = transform.eulerAngles;
        // Zeroing pitch and roll on every step keeps the physics body upright whatever forces act
        // on it; only yaw remains, and the visible tilt is applied to hull further down.
        angulo0.x = 0;
        angulo0.z = 0;
        transform.eulerAngles = angulo0;


        // adelante / atrás
        if ((altura > 2) && (empujeVertical > 8.49f)) //sÓlo vuela por encima de la altura 2
        {
            // Reaching this point needs height above 2 and thrust of at least 8.5, so a craft
            // still at the starting 7 cannot move or turn. Forward input ramps the pitch tilt by
            // 0.04 per step up to about 2 and pushes along local forward; backward input ramps it
            // down to about -3 and pushes the other way.
            if (Input.GetAxis("Vertical") > 0) // v-> 1   
            {
                if (cabeceo < 2) { cabeceo = cabeceo + 0.04f; }
                GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * Time.fixedDeltaTime * fuerzaAvance);
            }
            if (Input.GetAxis("Vertical") < 0) // v-> -1
            {
                if (cabeceo > -3) { cabeceo = cabeceo - 0.04f; }
                GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * Time.fixedDeltaTime * fuerzaAvance * -1);
            }
            // LADO. izquierda o derecha
            if (giro != 0)
            {
                if ((giro > 0) && (alabeo < 2)) { alabeo = alabeo + 0.04f; }
                if ((giro < 0) && (alabeo > -2)) { alabeo = alabeo - 0.04f; }

                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * fuerzaGiro * giro * Time.fixedDeltaTime, ForceMode.Acceleration);
            }
            else  //si giro=0
            {
                // With no turn input, roll eases back toward 0 by 0.02 per step, half the rate at
                // which it builds.
                if (alabeo > 0) { alabeo = alabeo - 0.02f; }
                if (alabeo < 0) { alabeo = alabeo + 0.02f; }
            }
        }//fin boton adelante o atras ************
        // Pitch relaxes whenever there is no horizontal input, even while forward is held. This
        // test sits outside the height check, so pitch also relaxes on the ground.
        if (giro == 0) //sin pulsar ni avanza ni gira
        {
            if (cabeceo > 0) { cabeceo = cabeceo - 0.02f; }
            if (cabeceo < 0) { cabeceo = cabeceo + 0.02f; }
        }


        // mueve el headcollider del helicoptero con cabeceo y alabeo
        hull.transform.localEulerAngles = new Vector3((5.0f * cabeceo), 0, -5.0f * alabeo);



        // rota las aspas
        anguloRot = 5f + (empujeVertical - 7) * 6;


        // aumenta visibilidad del trail
        float alphaTrail;
        // Trail alpha follows rotor speed: 14 degrees gives 2/6, about 0.33, and 18 degrees
        // (thrust near 9.17) gives 1. At thrust 7 the result is negative; at 14 it is about 5.8.
        alphaTrail = ((anguloRot - 12) / 6);
        aspas.transform.Rotate(new Vector3(0, 0, anguloRot), Space.Self);

        trail.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, alphaTrail);
        trail.transform.Rotate(new Vector3(0, -anguloRot / 12, 0), Space.Self);



        // Engine sound pitch follows thrust: 0.4 at 7 and 0.64 at 8.5; at 14 the formula gives
        // 1.52, which is clipped to 1.5.
        aspasPitch = 0.4f + (empujeVertical - 7) * 0.16f;

        if (aspasPitch > 1.5f)
        {
            aspasPitch = 1.5f;
        }
        GetComponent<AudioSource>().pitch = aspasPitch;



    }


    void OnCollisionEnter(Collision col)
    {
        // Contacts are ignored until g.margenerror reaches 3.5, so touching ground at the start
        // does not end the run.
        if (g.margenerror < 3.5f)
        {
            return;
        }

        fuerzachoquevertical = col.impulse.y;
        // The hard-landing check comes before the helipad name test, so even the helipad ends the
        // run with code 29 if the vertical impulse exceeds 150.
        if (fuerzachoquevertical > 150)
        {
            Debug.Log("descenso muy rápido, fuerza= " + fuerzachoquevertical);
            GetComponent<AudioSource>().PlayOneShot(atropello);
            GetComponent<Rigidbody>().useGravity = false;
            g.mensajeError = 29;
            g.hayPregunta = 1;
            g.jugando = false;

            return;
        }
        // A gentle contact with the object named Helipuerto is allowed; any other contact ends the
        // run with code 28.
        if (col.gameObject.name == "Helipuerto") { return; }


        GetComponent<AudioSource>().PlayOneShot(atropello);
        GetComponent<Rigidbody>().useGravity = false;
        Debug.Log("chocado con cualquier edificio o cosa");




        g.mensajeError = 28;
        g.hayPregunta = 1;
        g.jugando = false;

    }


    void OnTriggerEnter(Collider trig)
    {
        string nObjetoTriggerEnter;
        nObjetoTriggerEnter = trig.gameObject.name;
        Debug.Log("trigger con " + nObjetoTriggerEnter);


        // Reaching the first target swaps the active waypoint to destino2 and updates the
        // on-screen message.
        if (nObjetoTriggerEnter == "#Destino1") //planta 17 del hospital
        {

            destino1.SetActive(false);
            destino2.SetActive(true);
            tmensaje.text = "Zoaz ospitalera.";


        }



        if (nObjetoTriggerEnter == "#Destino2") 
        {
            g.mensajeError = 80;//mensaje final

            // The body is still simulated after g.jugando is cleared, and FixedUpdate stops
            // applying input then, so these drag values make it slow down on its own.
            GetComponent<Rigidbody>().drag = 1;
            GetComponent<Rigidbody>().angularDrag = 1;

            g.hayPregunta = 9; // fin programa
            g.jugando = false;
           

        }




    }

}
