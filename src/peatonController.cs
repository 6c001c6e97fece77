/*
 * Controls a walking character and checks its rules. While g.jugando is set, Update adds play time
 * to g.margenerror and runs DesplazamientoAMano. That method reads the axes and moves and turns
 * the transform directly. It switches animation, sound and drag when motion starts or stops, then
 * raycasts down to name the surface for controlErrores. Surface rules, collisions and triggers
 * write numbered codes to g.mensajeError and g.hayPregunta, and the first 3.5 seconds are exempt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class peatonController : MonoBehaviour
{
    public void Update()
    {
        if (g.jugando)
        {
            g.margenerror += Time.deltaTime;
            this.DesplazamientoAMano();
        }
    }

    public void DesplazamientoAMano()
    {
        this.movimiento = 0;
        float avance = Input.GetAxis("Vertical");
        float giro = Input.GetAxis("Horizontal");
        // Both axes have a 0.1 dead zone; the forward distance per frame is axis × empuje ×
        // deltaTime.
        if (avance > 0.1f || avance < -0.1f)
        {
            this.movimiento = 1;
            this.sonidopasos = true;
            avance = avance * this.empuje * Time.deltaTime;
        }
        else
        {
            avance = 0f;
        }
        if (giro < 0.1f && giro > -0.1f)
        {
            giro = 0f;
        }
        if (giro != 0f)
        {
            this.movimiento = 1;
            // Full Horizontal input turns 65 degrees per second.
            giro = giro * 65f * Time.deltaTime;
        }
        // movimiento against rmovimiento acts as an edge detector: the start block runs once when
        // motion begins and the stop block below runs once when it ends.
        if (this.movimiento > this.rmovimiento)
        {
            if (this.movimiento == 1)
            {
                base.GetComponent<Rigidbody>().drag = 0.1f;
                base.GetComponent<Rigidbody>().angularDrag = 0.5f;
                base.GetComponent<Animator>().Play("correr");
                // sonidopasos is set by any forward input and never cleared, so after the first
                // walk, turning alone also starts the footstep loop.
                if (this.sonidopasos)
                {
                    base.GetComponent<AudioSource>().loop = true;
                    base.GetComponent<AudioSource>().clip = this.pasosRapidos;
                    base.GetComponent<AudioSource>().Play();
                }
                // empuje stays 0 until this first copy from fuerzaEmpuje, and avance was already
                // computed above, so the first moving frame covers no distance.
                this.empuje = this.fuerzaEmpuje;
            }
            this.rmovimiento = this.movimiento;
        }
        // Translate moves along local z directly, apart from the Rigidbody's velocity.
        base.transform.Translate(0f, 0f, avance);
        base.transform.Rotate(0f, giro, 0f);
        if (this.movimiento == 0 && this.rmovimiento > 0)
        {
            base.GetComponent<Rigidbody>().drag = 10f;
            base.GetComponent<Rigidbody>().angularDrag = 10f;
            base.GetComponent<AudioSource>().Stop();
            base.GetComponent<Animator>().Play("reposo");
            this.rmovimiento = 0;
        }
        if (Physics.Raycast(base.transform.position, -Vector3.up, out this.hit, 0.5f))
        {
            g.suelo = this.hit.transform.gameObject.name;
            this.controlErrores();
            if (g.mensajeError == 0)
            {
                g.rsuelo = g.suelo;
            }
        }
    }

    public void controlErrores()
    {
        if (g.margenerror < 3.5f)
        {
            return;
        }
        // relojbidegorri counts continuous time on "carrilbici"; 2 seconds of it raise 32.
        if (g.suelo != "carrilbici")
        {
            this.relojbidegorri = 0f;
        }
        // Any frame on "asfalto" gives 11. Stepping onto cebraRojo from acera gives 12, and from
        // cebraVerde 13. Later matches overwrite earlier ones.
        if (g.suelo == "asfalto")
        {
            g.mensajeError = 11;
        }
        if (g.suelo == "cebraRojo" && g.rsuelo == "acera")
        {
            g.mensajeError = 12;
        }
        if (g.suelo == "cebraRojo" && g.rsuelo == "cebraVerde")
        {
            g.mensajeError = 13;
        }
        if (g.suelo == "#aceraPnivel")
        {
            g.mensajeError = 15;
        }
        if (g.suelo == "carrilbici")
        {
            this.relojbidegorri += Time.deltaTime;
            if (this.relojbidegorri > 2f)
            {
                g.mensajeError = 32;
                this.relojbidegorri = 0f;
            }
        }
        // Any positive code freezes the walker with drag 20 and angular drag 10 and sets
        // hayPregunta 1; g.jugando stays set, so Update keeps running this check.
        if (g.mensajeError > 0)
        {
            base.GetComponent<Rigidbody>().drag = 20f;
            base.GetComponent<Rigidbody>().angularDrag = 10f;
            base.GetComponent<AudioSource>().Stop();
            base.GetComponent<Animator>().Play("reposo");
            this.rmovimiento = 0;
            g.hayPregunta = 1;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (g.margenerror < 3.5f)
        {
            return;
        }
        string obstaculo = col.gameObject.name.Substring(0, 4);
        // For walkers, collisions with "#chi" objects are ignored.
        if (obstaculo == "#chi")
        {
            return;
        }
        if (obstaculo == "#tre")
        {
            base.GetComponent<AudioSource>().PlayOneShot(this.atropello);
            GameObject.Find("trenNaranja").GetComponent<Animation>().Stop();
            g.mensajeError = 98;
            g.hayPregunta = 9;
            return;
        }
        // The order of these tests matters. A car hit on "acera" gives 16 and stops play, on
        // "cebra" 97, and anywhere else 99. The last two leave g.jugando set.
        if (obstaculo == "#Car" && g.suelo == "acera")
        {
            base.GetComponent<AudioSource>().PlayOneShot(this.atropello);
            g.mensajeError = 16;
            g.hayPregunta = 1;
            g.jugando = false;
            return;
        }
        if (obstaculo == "#Car" && g.suelo == "cebra")
        {
            base.GetComponent<AudioSource>().PlayOneShot(this.atropello);
            g.mensajeError = 97;
            g.hayPregunta = 9;
            return;
        }
        if (obstaculo == "#Car")
        {
            base.GetComponent<AudioSource>().PlayOneShot(this.atropello);
            g.mensajeError = 99;
            g.hayPregunta = 9;
        }
    }

    private void OnTriggerEnter(Collider trig)
    {
        if (g.margenerror < 3.5f)
        {
            return;
        }
        string name = trig.gameObject.name;
        // The same waypoint chain as the scooter controller, keyed on g.ejercicio1 instead of
        // ejercicio3.
        if (g.ejercicio1 == 1 && name == "puntoMedio12")
        {
            Destroy(GameObject.Find("puntoMedio12"));
            this.destino.transform.position = GameObject.Find("puntoFinal12").transform.position;
        }
        if (g.ejercicio1 > 1)
        {
            if (name == "puntoMedio13A")
            {
                Destroy(GameObject.Find("puntoMedio13A"));
                this.destino.transform.position = GameObject.Find("puntoMedio13B").transform.position;
            }
            if (name == "puntoMedio13B")
            {
                Destroy(GameObject.Find("puntoMedio13B"));
                this.destino.transform.position = GameObject.Find("puntoFinal13").transform.position;
            }
        }
        // Each terminal trigger returns, so only one of #Destino, #AUtoviaEntrada and #Vias is
        // handled per call.
        if (name == "#Destino")
        {
            g.mensajeError = 80;
            base.GetComponent<Rigidbody>().drag = 20f;
            base.GetComponent<Rigidbody>().angularDrag = 10f;
            base.GetComponent<AudioSource>().Stop();
            base.GetComponent<Animator>().Play("reposo");
            this.rmovimiento = 0;
            g.hayPregunta = 9;
            g.jugando = false;
            return;
        }
        if (name == "#AUtoviaEntrada")
        {
            g.mensajeError = 17;
            base.GetComponent<Rigidbody>().drag = 20f;
            base.GetComponent<Rigidbody>().angularDrag = 10f;
            base.GetComponent<AudioSource>().Stop();
            base.GetComponent<Animator>().Play("reposo");
            this.rmovimiento = 0;
            g.hayPregunta = 1;
            g.jugando = false;
            return;
        }
        if (name == "#Vias")
        {
            g.mensajeError = 14;
            base.GetComponent<Rigidbody>().drag = 20f;
            base.GetComponent<Rigidbody>().angularDrag = 10f;
            base.GetComponent<AudioSource>().Stop();
            base.GetComponent<Animator>().Play("reposo");
            this.rmovimiento = 0;
            g.hayPregunta = 1;
            g.jugando = false;
        }
    }

    public AudioClip pasosRapidos;

    public AudioClip atropello;

    private byte movimiento;

    private byte rmovimiento;

    private float empuje;

    public float fuerzaEmpuje;

    private bool sonidopasos;

    private RaycastHit hit;

    public GameObject destino;

    private float relojbidegorri;
}
