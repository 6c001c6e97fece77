/*
 * Each frame the Vertical axis toggles the collider and the sound follows Rigidbody speed. While
 * g.jugando is set, a downward ray from radar names the surface underfoot. controlErrores compares
 * it with the last accepted surface to raise numbered codes in g.mensajeError. Collisions and
 * triggers raise further codes or step destino along waypoints. Most codes stop play with drag 10,
 * g.hayPregunta 1 and g.jugando false. Every check ignores the first 3.5 seconds of g.margenerror.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class patineteController : MonoBehaviour
{
    private void Start()
    {
        this.misonido = base.GetComponent<AudioSource>();
        this.relojacera = 0f;
        this.relojpeatonal = 0f;
    }

    public void Update()
    {
        // The collider is off while Vertical is held and back on when released; g.pedaleando
        // records the same test for OnCollisionEnter.
        g.pedaleando = Input.GetAxis("Vertical") != 0f;
        if (Input.GetAxis("Vertical") != 0f)
        {
            base.GetComponent<Collider>().enabled = false;
        }
        else
        {
            base.GetComponent<Collider>().enabled = true;
        }
        if (g.jugando)
        {
            g.margenerror += Time.deltaTime;
            this.ControlaSuelos();
            this.velocidad = base.GetComponent<Rigidbody>().velocity.magnitude;
            // velocidadstop keeps the lowest speed seen since entering zonaStop; it is reset to 99
            // on entry, so the first reading replaces it.
            if (this.zonastop && this.velocidadstop > this.velocidad)
            {
                this.velocidadstop = this.velocidad;
            }
        }
        else
        {
            // Outside play the speed used for sound falls 4 units per second, then snaps to 0
            // below 0.1.
            this.velocidad -= Time.deltaTime * 4f;
        }
        if (this.velocidad < 0.1f)
        {
            this.velocidad = 0f;
        }
        // Volume is speed/8 and pitch is speed/5 clamped to 0.8–1: at 3 m/s pitch 0.6 is raised to
        // 0.8, and at 4.5 m/s it is 0.9.
        this.misonido.volume = this.velocidad / 8f;
        this.mipitch = this.velocidad / 5f;
        if (this.mipitch < 0.8f)
        {
            this.mipitch = 0.8f;
        }
        if (this.mipitch > 1f)
        {
            this.mipitch = 1f;
        }
        this.misonido.pitch = this.mipitch;
    }

    public void ControlaSuelos()
    {
        // A 0.5-unit ray straight down; on a miss g.suelo keeps its previous value.
        if (Physics.Raycast(this.radar.position, -Vector3.up, out this.hit, 0.5f))
        {
            g.suelo = this.hit.transform.gameObject.name;
            this.controlErrores();
            // g.rsuelo advances only while no code is pending, so it holds the last surface before
            // an error.
            if (g.mensajeError == 0)
            {
                g.rsuelo = g.suelo;
            }
        }
    }

    public void controlErrores()
    {
        // g.margenerror grows with play time in Update, so nothing is judged in the first 3.5
        // seconds.
        if (g.margenerror < 3.5f)
        {
            return;
        }
        // Each timer resets whenever the surface changes, so only 2 continuous seconds on "acera"
        // or "Terreno1" raise 21 or 31.
        if (g.suelo != "acera")
        {
            this.relojacera = 0f;
        }
        if (g.suelo != "Terreno1")
        {
            this.relojpeatonal = 0f;
        }
        if (g.suelo == "acera")
        {
            this.relojacera += Time.deltaTime;
            if (this.relojacera > 2f)
            {
                g.mensajeError = 21;
                this.relojacera = 0f;
            }
        }
        if (g.suelo == "Terreno1")
        {
            this.relojpeatonal += Time.deltaTime;
            if (this.relojpeatonal > 2f)
            {
                g.mensajeError = 31;
                this.relojpeatonal = 0f;
            }
        }
        // Entry to and exit from zonaStop are found by comparing g.suelo with g.rsuelo; leaving
        // with a lowest speed of 0.5 raises 27, leaving after a full stop at 0 does not.
        if (g.suelo == "zonaStop" && g.rsuelo != "zonaStop")
        {
            this.zonastop = true;
            this.velocidadstop = 99f;
        }
        if (g.suelo != "zonaStop" && g.rsuelo == "zonaStop")
        {
            this.zonastop = false;
            if (this.velocidadstop > 0.01f)
            {
                g.mensajeError = 27;
                base.GetComponent<Rigidbody>().drag = 10f;
                g.hayPregunta = 1;
                g.jugando = false;
            }
        }
        // Later matches overwrite earlier ones in the same call, so the last matching rule decides
        // the code.
        if (g.suelo == "#aceraPnivel")
        {
            g.mensajeError = 15;
        }
        if (g.suelo == "cebraRojo" || g.suelo == "cebraVerde")
        {
            g.mensajeError = 24;
        }
        if (g.rsuelo == "asfalto" && g.suelo == "cebraVerde")
        {
            g.mensajeError = 22;
        }
        if (g.rsuelo == "acera" && g.suelo == "cebra")
        {
            g.mensajeError = 24;
        }
        if (g.rsuelo == "acera" && g.suelo == "cebraAzul")
        {
            g.mensajeError = 23;
        }
        if (g.rsuelo == "carrilbici" && g.suelo == "cebraAzul")
        {
            g.mensajeError = 23;
        }
        if (g.suelo == "cebraLila" & g.rsuelo == "acera")
        {
            g.mensajeError = 25;
        }
        if (g.suelo == "prohibidoIn" && g.rsuelo == "prohibidoOut")
        {
            g.mensajeError = 26;
        }
        // Codes of 91 and above, and 0, do not stop play here.
        if (g.mensajeError > 0 && g.mensajeError < 91)
        {
            base.GetComponent<Collider>().enabled = true;
            this.velocidad = 0f;
            base.GetComponent<Rigidbody>().drag = 10f;
            g.hayPregunta = 1;
            g.jugando = false;
        }
    }

    public void OnCollisionEnter(Collision col)
    {
        if (g.margenerror < 3.5f)
        {
            return;
        }
        // Only the first four characters of the other object's name pick the case; a name shorter
        // than four characters makes Substring throw.
        string obstaculo = col.gameObject.name.Substring(0, 4);
        Debug.Log("colisiondo con " + obstaculo);
        // "#chi" counts only while Vertical is held, so coasting into one raises nothing.
        if (obstaculo == "#chi" && g.pedaleando)
        {
            g.mensajeError = 18;
            base.GetComponent<Rigidbody>().drag = 10f;
            base.GetComponent<Collider>().enabled = true;
            this.velocidad = 0f;
            this.misonido.volume = 0f;
            g.hayPregunta = 1;
            g.jugando = false;
        }
        else if (obstaculo == "#Car")
        {
            // PlayOneShot on the same AudioSource plays over the looping clip rather than
            // replacing it.
            base.GetComponent<AudioSource>().PlayOneShot(this.atropello);
            g.mensajeError = 19;
            base.GetComponent<Rigidbody>().drag = 10f;
            base.GetComponent<Collider>().enabled = true;
            this.velocidad = 0f;
            this.misonido.volume = 0f;
            g.hayPregunta = 1;
            g.jugando = false;
        }
        else if (obstaculo == "#Apa")
        {
            base.GetComponent<AudioSource>().PlayOneShot(this.atropello);
            g.mensajeError = 20;
            base.GetComponent<Rigidbody>().drag = 10f;
            base.GetComponent<Collider>().enabled = true;
            g.hayPregunta = 1;
            g.jugando = false;
        }
        else if (obstaculo == "#tre")
        {
            base.GetComponent<AudioSource>().PlayOneShot(this.atropello);
            // The "#tre" case sets code 98 and hayPregunta 9 and leaves g.jugando unchanged.
            GameObject.Find("trenNaranja").GetComponent<Animation>().Stop();
            base.GetComponent<Rigidbody>().drag = 10f;
            base.GetComponent<Collider>().enabled = true;
            this.velocidad = 0f;
            this.misonido.volume = 0f;
            g.mensajeError = 98;
            g.hayPregunta = 9;
        }
    }

    public void OnTriggerEnter(Collider trig)
    {
        if (g.margenerror < 3.5f)
        {
            return;
        }
        string name = trig.gameObject.name;
        // With g.ejercicio3 at 1, touching puntoMedio12 moves destino to puntoFinal12. Above 1,
        // puntoMedio13A then puntoMedio13B step it to puntoMedio13B and then puntoFinal13. Each
        // waypoint is destroyed, so it fires once.
        if (g.ejercicio3 == 1 && name == "puntoMedio12")
        {
            Destroy(GameObject.Find("puntoMedio12"));
            this.destino.transform.position = GameObject.Find("puntoFinal12").transform.position;
        }
        if (g.ejercicio3 > 1)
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
        // #Destino sets 80 and ends play without the drag and hayPregunta of the error cases.
        if (name == "#Destino")
        {
            g.mensajeError = 80;
            g.jugando = false;
        }
        if (name == "#AUtoviaEntrada")
        {
            g.mensajeError = 17;
            base.GetComponent<Rigidbody>().drag = 10f;
            base.GetComponent<Collider>().enabled = true;
            this.velocidad = 0f;
            this.misonido.volume = 0f;
            g.hayPregunta = 1;
            g.jugando = false;
        }
        else if (name == "#Vias")
        {
            base.GetComponent<Rigidbody>().drag = 10f;
            base.GetComponent<Collider>().enabled = true;
            this.velocidad = 0f;
            this.misonido.volume = 0f;
            g.mensajeError = 14;
            g.hayPregunta = 1;
        }
    }

    public AudioClip atropello;

    private RaycastHit hit;

    private float velocidad;

    private AudioSource misonido;

    private float mipitch;

    private bool zonastop;

    public Transform radar;

    /// <summary>
    /// Start value that the minimum tracking in Update lowers; controlErrores sets it back to 99 on
    /// each entry to zonaStop.
    /// </summary>
    private float velocidadstop = 99f;

    private float relojacera;

    private float relojpeatonal;

    public GameObject destino;
}
