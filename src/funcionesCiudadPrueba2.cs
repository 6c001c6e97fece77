/*
 * Runs one bicycle city level with a five-minute countdown, three lives, quiz questions after rule
 * breaks, and saved progress. Awake and Start load progress and settings, then StartNormal shows
 * the mission panel; empiezaJuego closes it and starts play. Update checks codes in g.mensajeError
 * and g.hayPregunta each frame and routes control to controlPreguntas, then controlRespuestas,
 * then retrasoRespuesta, or to ReseteoJuego. Coroutines and button handlers hand state to each
 * other through g.jugando, g.hayPregunta, g.respondidoA and g.correcta, so the order in which
 * those flags are set decides what runs next.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class funcionesCiudadPrueba2 : MonoBehaviour
{

    public Text tvoz;
    public Text tcalidad;

    public GameObject bocadilloayuda;

    public Text textoayuda;

    public GameObject basemensajesIni;

    public GameObject basemensajesPreguntas;

    public Text mensajeini;

    public Text mensajepre;

    public GameObject bicicleta;

    public Text canvaspregunta;

    public Text canvasrespuestas;

    public GameObject botonA;

    public GameObject botonB;

    public GameObject botonC;

    public GameObject bayuda;

    public GameObject bmenu;

    public AudioClip respondeBien;
    public AudioClip respondeMal;
    public AudioClip sonidoError;
    public AudioClip atropello;

    public Sprite sbien;

    public Sprite smal;

    public Sprite snormal;

    public GameObject iconopregunta;

    /// <summary>
    /// Set by controlRespuestas when the answer is wrong and read by retrasoRespuesta to choose
    /// between losing a life and resuming play.
    /// </summary>
    private bool reseteo = false;

    /// <summary>
    /// Seconds left on the countdown, shown in textpuntos; it starts at 300 on every start or
    /// reset.
    /// </summary>
    private int crono;

    /// <summary>
    /// Adds up frame time until it passes one second, then one tick comes off crono.
    /// </summary>
    private float inc;

    public Text textpuntos;

    public Camera camaraprincipal;

    /// <summary>
    /// Becomes true once the level is passed, so the next empiezaJuego call goes back to the menu
    /// scene instead of restarting play.
    /// </summary>
    private bool finalok;

    public GameObject destino;

    // Use this for initialization

    void Awake() {

        g.nprueba = 2;
        finalok = false;
        // Progress is stored per player under the player name plus "ejercicio2"; an absent key
        // reads as 0, the first variant.
        g.ejercicio2 = PlayerPrefs.GetInt(g.nombreJugador + "ejercicio2");
        // Lives reset to three each time the scene loads; ReseteoJuego counts them down.
        g.vidasnivel2 = 3;

    }

    void Start() {
        bocadilloayuda.SetActive(false);

        // A value of -1 selects quality level 0. Any other value, including 0, selects level 1,
        // although cambioCalidad would treat 0 as low.
        if (g.calidadRender == -1) {

            QualitySettings.SetQualityLevel(0, true);
            tcalidad.text = "Irudiaren kalitatea: baxua";
        } else {
            QualitySettings.SetQualityLevel(1, false);

            tcalidad.text = "Irudiaren kalitatea: altua";
        }

        if (g.reproducirvoz == false) {
            tvoz.text = "aotsa: ez";
        } else {
            tvoz.text = "aotsa: bai";
        }

        // One star lights up per unit of progress: 1 lights estrella1, 2 adds estrella2, and 3 or
        // more lights all three.
        if (g.ejercicio2 > 0) {
            GameObject.Find("estrella1").GetComponent<Image>().color = new Color(1.0F, 1.0F, 1.0F, 1.0F);
        }
        if (g.ejercicio2 > 1) {
            GameObject.Find("estrella2").GetComponent<Image>().color = new Color(1.0F, 1.0F, 1.0F, 1.0F);
        }
        if (g.ejercicio2 > 2) {
            GameObject.Find("estrella3").GetComponent<Image>().color = new Color(1.0F, 1.0F, 1.0F, 1.0F);
        }

        StartNormal();

    }

    /// <summary>
    /// Puts the timer and flags back to their start values and shows the mission panel; g.jugando
    /// stays false until empiezaJuego runs.
    /// </summary>
    public void StartNormal() {
        g.jugando = false;
        crono = 300;
        inc = 0;
        textpuntos.text = crono.ToString();
        g.mensajeError = 0;
        mensajesMision();
        definePosiciones();
        basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");

    }

    /// <summary>
    /// Picks the start and target waypoints for the current variant (0, 1, or 2 and above) and
    /// destroys the waypoints of the other variants.
    /// </summary>
    public void definePosiciones() {

        switch (g.ejercicio2) {
            case 0:
                bicicleta.transform.position = GameObject.Find("puntoInicio11").transform.position;
                bicicleta.transform.rotation = GameObject.Find("puntoInicio11").transform.rotation;

                destino.transform.position = GameObject.Find("puntoFinal11").transform.position;
                // With the other variants' markers destroyed, only this variant's start, end and
                // middle points are left in the scene.
                Destroy(GameObject.Find("puntoInicio12"));
                Destroy(GameObject.Find("puntoFinal12"));
                Destroy(GameObject.Find("puntoMedio12"));
                Destroy(GameObject.Find("puntoInicio13"));
                Destroy(GameObject.Find("puntoFinal13"));
                Destroy(GameObject.Find("puntoMedio13A"));
                Destroy(GameObject.Find("puntoMedio13B"));

                break;
            case 1:
                bicicleta.transform.position = GameObject.Find("puntoInicio12").transform.position;
                bicicleta.transform.rotation = GameObject.Find("puntoInicio12").transform.rotation;
                // The target moves to a middle point here, not a final one; the null check skips
                // the move when puntoMedio12 cannot be found.
                if (GameObject.Find("puntoMedio12") != null) destino.transform.position = GameObject.Find("puntoMedio12").transform.position;
                Destroy(GameObject.Find("puntoInicio11"));
                Destroy(GameObject.Find("puntoFinal11"));
                Destroy(GameObject.Find("puntoInicio13"));
                Destroy(GameObject.Find("puntoFinal13"));
                Destroy(GameObject.Find("puntoMedio13A"));
                Destroy(GameObject.Find("puntoMedio13B"));
                break;
            default:
                bicicleta.transform.position = GameObject.Find("puntoInicio13").transform.position;
                bicicleta.transform.rotation = GameObject.Find("puntoInicio13").transform.rotation;
                if (GameObject.Find("puntoMedio13A") != null) destino.transform.position = GameObject.Find("puntoMedio13A").transform.position;
                Destroy(GameObject.Find("puntoInicio11"));
                Destroy(GameObject.Find("puntoFinal11"));
                Destroy(GameObject.Find("puntoInicio12"));
                Destroy(GameObject.Find("puntoFinal12"));
                Destroy(GameObject.Find("puntoMedio12"));
                break;
        }

    }

    /// <summary>
    /// Reset path after a life is lost. A code above 90 plays the crash sound; the code then picks
    /// the message and is cleared to 0.
    /// </summary>
    public void StartReseteo() {

        if (g.mensajeError > 90) {
            GetComponent<AudioSource>().PlayOneShot(atropello);
        }

        g.jugando = false;
        crono = 300;
        inc = 0;
        textpuntos.text = crono.ToString();
        // The mission text is written first so that codes 91, 92 and 98 can overwrite mensajeini;
        // any other code keeps the mission text.
        mensajesMision();
        switch (g.mensajeError) {

            case 91:
                mensajeini.text = "\n\nEz daukazu bizitza gehiagorik; \n\nkomeni zaizu gida didaktikoa berrikustea.";
                g.mensajeError = 0;

                break;
            case 92:

                mensajeini.text = "Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.";
                g.mensajeError = 0;

                break;
            case 98:

                mensajeini.text = "Trenak harrapatu zaitu; ea zorte hobea duzun hurrengoan! \n\nBizitza bat galdu duzu.";
                g.mensajeError = 0;
                break;
        }

        // Waypoints are placed again only while lives remain. With 0 lives the panel only shows
        // the out-of-lives message, and empiezaJuego then leaves the scene.
        if (g.vidasnivel2 > 0) {
            definePosiciones();
        }

        basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
        // Restarts the train's default animation on each reset.
        GameObject.Find("trenNaranja").GetComponent<Animation>().Play();

    }

    /// <summary>
    /// Chooses the mission text by progress, with 0, 1 or 2 and above each getting its own variant,
    /// and speaks it when voice is on.
    /// </summary>
    public void mensajesMision() {

        if (g.ejercicio2 == 0) {
            mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
        }
        if (g.ejercicio2 == 1) {
            mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\nBaina, lehenik, erosi opari bat zure lagunari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
        }
        if (g.ejercicio2 > 1) {
            mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\nBaina, lehenik, erosi bi opari zure lagunari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
        }

        hablar(mensajeini.text);

    }

    // Update is called once per frame

    public void Update() {

        // Code 80 means success. Progress goes up by one but stops at 3, so playing the top
        // variant again saves nothing new.
        if (g.mensajeError == 80) {
            GetComponent<AudioSource>().PlayOneShot(respondeBien);
            if (g.ejercicio2 < 3) {
                g.ejercicio2++;
                PlayerPrefs.SetInt(g.nombreJugador + "ejercicio2", g.ejercicio2);
                PlayerPrefs.Save();
            }
            g.jugando = false;
            g.hayPregunta = 0;
            g.mensajeError = 0;
            finalok = true;
            mensajeini.text = "\n\nZorionak! Gainditu duzu proba!";

            // ejercicio2 has already been incremented here, so the extra line appears only when
            // the new value is still below 3.
            if (g.ejercicio2 < 3) {
                mensajeini.text += "\n\nMaila berria erabilgarri.";
            }  

            basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");

        }


        // reseteo del juego por haber cometido un error que no es pregunta
        if (g.mensajeError > 90 && g.jugando) {
            // Codes above 90 act only while play is running; clearing g.jugando first keeps this
            // block from starting a second ReseteoJuego on later frames.
            g.jugando = false;
            g.hayPregunta = 0;
            StartCoroutine(ReseteoJuego());
            return;
        }
        // apertura de pregunta por haber cometido un error
        if (g.hayPregunta == 1) {
            // State 1 opens a question. controlPreguntas sets g.hayPregunta to 2, so this branch
            // runs for one frame only.
            bocadilloayuda.SetActive(false);
            controlPreguntas();
            return;
        }
        // espera de la respuesta a la pregunta abierta
        if (g.hayPregunta == 2) {

            // State 2 waits until an answer button sets g.respondidoA; until then the return keeps
            // the countdown stopped.
            if (g.respondidoA > 0) {
                controlRespuestas();
            }
            return;

        }


        if (g.jugando) {
            inc += Time.deltaTime;
            // The leftover fraction is thrown away on each tick, so a displayed second can last
            // slightly longer than one real second. When crono reaches 0, code 92 is set and the
            // reset check picks it up on the next frame.
            if (inc > 1.0f) {
                inc = 0;
                crono--;
                textpuntos.text = crono.ToString();
                if (crono < 1) {

                    g.mensajeError = 92;
                }
            }
        }
    }

    /// <summary>
    /// Runs when the mission or result panel closes. After a pass or with no lives left it loads
    /// the "12pruebas" scene; otherwise it clears error state and starts play.
    /// </summary>
    public virtual void empiezaJuego() {

        callar();

        if (finalok) {
            SceneManager.LoadScene("12pruebas");
            return;
        }


        if (g.vidasnivel2 == 0) {
            SceneManager.LoadScene("12pruebas");
            return;
        }
        bmenu.SetActive(true);
        bayuda.SetActive(true);
        GameObject.Find("baseMensajesIni").GetComponent<Animation>().Play("baseMensajesSalida");
        g.hayPregunta = 0;
        g.mensajeError = 0;
        g.jugando = true;
        g.margenerror = 5f;

    }

    /// <summary>
    /// Shows the fault text for codes 14 to 27 (16 has no text), then picks and shows a random
    /// question with shuffled answers. Any other code shows only the closing line.
    /// </summary>
    public virtual void controlPreguntas() {


        Debug.Log("ERROR: " + g.mensajeError);
        g.jugando = false;
        GetComponent<AudioSource>().PlayOneShot(sonidoError, 1);

        if (g.mensajeError == 14) {
            mensajepre.text = "HUTSEGITEA: Ez da inoiz trenbidetik zeharkatu behar.";
        }
        if (g.mensajeError == 15) {
            mensajepre.text = "HUTSEGITEA: Ez da trenbide-pasagune bat zeharkatu behar barrerak jaitsita baditu.";
        }
        if (g.mensajeError == 17) {
            mensajepre.text = "HUTSEGITEA: Oinezkoak, txirrindulariak eta MPIak ezin dira autobia edo autobideetatik ibili.";
        }

        if (g.mensajeError == 18) {
            mensajepre.text = "HUTSEGITEA: Oinezko bat harrapatu duzu. \nEspaloietatik edo baimendutako oinezkoen guneetatik zirkulatzen ari zarenean, kontu handiz ibili behar duzu.";
        }
        if (g.mensajeError == 19) {
            mensajepre.text = "HUTSEGITEA: Beste auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara.";

        }
        if (g.mensajeError == 20) {
            mensajepre.text = "HUTSEGITEA: Aparkatuta zegoen auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara.";

        }
        if (g.mensajeError == 21) {
            mensajepre.text = "HUTSEGITEA: Espaloitik ezin da zirkulatu. ";
        }
        if (g.mensajeError == 22) {
            mensajepre.text = "HUTSEGITEA: Kaletik zirkulatzen ari zara eta gorri zegoen semaforo bat saltatu duzu.";
        }
        if (g.mensajeError == 23) {
            mensajepre.text = "HUTSEGITEA: Kalea gurutzatzen ari zara bidegorri batetik, semaforoa gorri dagoela.";
        }
        if (g.mensajeError == 24) {
            mensajepre.text = "HUTSEGITEA: Oinezkoen pasabide batetik pasatzen ari zara bizikletatik jaitsi gabe. Pasabide horiek oinezkoentzat baino ez dira.";
        }
        if (g.mensajeError == 25) {
            mensajepre.text = "HUTSEGITEA: Kalea gurutzatzen ari zara bidegorria duen semaforo baten ondoan, baina bidegorria erabili gabe.";
        }

        if (g.mensajeError == 26) {
            mensajepre.text = "HUTSEGITEA: Debekatutako norabidean zirkulatzen ari zara. \n\nTrafiko seinaleak errespetatu behar dituzu.";
        }

        if (g.mensajeError == 27) {
            mensajepre.text = "HUTSEGITEA: Ez duzu Stop seinalea errespetatu; haren aurrean, beti gelditu behar zara.\n\nTrafiko seinaleak errespetatu behar dituzu. ";
        }
        // This line is appended after each fault text, so mensajepre is always assigned, even for
        // a code that has no text.
        mensajepre.text += "\n\nAukeratu erantzun zuzena jarraitzeko.";

        hablar(mensajepre.text);

        g.mensajeError = 0; // de esta forma aseguramos que no vuelve a saltar esta parte

        // definimos la pregunta
        g.hayPregunta = 2;
        // The answer is cleared before the panel opens so that an old value cannot end the new
        // question at once.
        g.respondidoA = 0;
        int id;

        // seleccionamos una pregunta al azar
        id = UnityEngine.Random.Range(0, 54);
        Debug.Log("pregunta numero " + id);

        // Range(0, 54) returns 0 to 53, so the question tables need at least 54 entries. The text
        // at index id in respuestas1 is always the correct answer.
        string pregunta = g.preguntas[id];
        string r1 = g.respuestas1[id];
        string r2 = g.respuestas2[id];
        string r3 = g.respuestas3[id];
        string texto1 = "";
        string texto2 = "";
        string texto3 = "";

        // mezclamos las respuestas y guardamos la posicion de la buena respuesta
        switch (UnityEngine.Random.Range(0, 3)) {

            // Each case places r1 at a different letter and records that position, for example
            // case 1 puts r1 at b), so g.correcta is 2.
            case 0:
                texto1 = "a) " + r1;
                texto2 = "b) " + r2;
                texto3 = "c) " + r3;
                g.correcta = 1;
                break;
            case 1:
                texto1 = "a) " + r2;
                texto2 = "b) " + r1;
                texto3 = "c) " + r3;
                g.correcta = 2;
                break;
            case 2:
                texto1 = "a) " + r3;
                texto2 = "b) " + r2;
                texto3 = "c) " + r1;
                g.correcta = 3;
                break;

        }


        botonA.SetActive(true);
        botonB.SetActive(true);
        botonC.SetActive(true);

        canvaspregunta.text = pregunta;
        canvasrespuestas.text = texto1 + "\n" + texto2 + "\n" + texto3;


        GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("basePreguntasEntrada");

        bmenu.SetActive(false);
        bayuda.SetActive(false);

    }

    /// <summary>
    /// Runs once an answer exists: it hides the buttons, compares g.respondidoA with g.correcta and
    /// shows the result icon. Closing the panel is left to retrasoRespuesta.
    /// </summary>
    public virtual void controlRespuestas() {

        if (g.respondidoA > 0) {

            botonA.SetActive(false);
            botonB.SetActive(false);
            botonC.SetActive(false);

            canvaspregunta.text = "";
            canvasrespuestas.text = "";

            // la respuesta es correcta
            if (g.respondidoA == g.correcta) {
                // For example, if r1 was placed at b) (g.correcta is 2) and button B set
                // g.respondidoA to 2, the answer counts as correct.
                canvasrespuestas.text = "Erantzun zuzena";
                iconopregunta.GetComponent<Image>().overrideSprite = sbien;
                GetComponent<AudioSource>().PlayOneShot(respondeBien, 1);
                reseteo = false;
            }
            // la respuesta es incorrecta
            else {
                GetComponent<AudioSource>().PlayOneShot(respondeMal, 1);
                canvasrespuestas.text = "Erantzun okerra";
                iconopregunta.GetComponent<Image>().overrideSprite = smal;
                reseteo = true;
            }

            // Both values are cleared before the delay coroutine starts so that Update stops
            // calling this method during the 1.5-second wait.
            g.respondidoA = 0;
            g.hayPregunta = 0;

            StartCoroutine(retrasoRespuesta());

        }

    }

    /// <summary>
    /// Waits 1.5 seconds so the player can see the result before the panel closes.
    /// </summary>
    public virtual IEnumerator retrasoRespuesta() {

        yield return new WaitForSeconds(1.5f);

        GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("baseMensajesSalida");

        bmenu.SetActive(true);
        bayuda.SetActive(true);

        // empiezaJuego sets g.margenerror to 5, and this line sets it to 0 after every answer.
        g.margenerror = 0;

        // A wrong answer sends play through ReseteoJuego and costs a life; a right answer resumes
        // play with the remaining time.
        if (reseteo == true) {
            g.jugando = false;
            StartCoroutine(ReseteoJuego());
        } else {
            reseteo = false;
            g.jugando = true;
        }

        inc = 0;
        textpuntos.text = crono.ToString();
        g.mensajeError = 0;

    }

    /// <summary>
    /// Waits 0.6 seconds, takes away one life, removes the matching life icon and calls
    /// StartReseteo.
    /// </summary>
    public virtual IEnumerator ReseteoJuego() {




        g.jugando = false;
        yield return new WaitForSeconds(0.6f);
        // Lives go from 3 to 2 to 1 to 0, and at each step the highest remaining icon is
        // destroyed. A value below 0 matches no case, so nothing is reset.
        g.vidasnivel2--;
        switch (g.vidasnivel2) {
            case 2:
                Destroy(GameObject.Find("vidas3"));
                StartReseteo();

                break;
            case 1:
                Destroy(GameObject.Find("vidas2"));
                StartReseteo();
                break;
            case 0:
                Destroy(GameObject.Find("vidas1"));
                // Code 91 makes StartReseteo play the crash sound and show the out-of-lives text.
                g.mensajeError = 91;
                StartReseteo();
                break;
        }

    }

    /// <summary>
    /// Switches between high (1) and low (-1) quality, saves the choice for the player, and changes
    /// the camera's far clip distance.
    /// </summary>
    public void cambioCalidad() {

        // 0 is first turned into 1, so the first toggle from 0 ends at -1, which is low quality.
        if (g.calidadRender == 0) g.calidadRender = 1;

        g.calidadRender *= -1;

        PlayerPrefs.SetInt(g.nombreJugador + "calidadRender", g.calidadRender);
        PlayerPrefs.Save();

        if (g.calidadRender == 1) {
            QualitySettings.SetQualityLevel(1, true);
            camaraprincipal.farClipPlane = 350;
            tcalidad.text = "Irudiaren kalitatea: altua";
        } else {
            QualitySettings.SetQualityLevel(0, false);
            camaraprincipal.farClipPlane = 200;
            tcalidad.text = "Irudiaren kalitatea: baxua";
        }
    }

    public void verAyuda() {

        string ayuda = "<b>BIZIKLETAK:</b>\n\nBizikletak, ahal den neurrian, bidegorritik ibiliko dira. Halakorik egon ezean, galtzadatik edo hiru metro baino gehiagoko zabalera duen oinezkoen guneetatik ibili ahal izango dira ahal izango dute. Neurrizko abiadura neurritsua mantendu eta zirkulazioan behar jarraitu behar dira beti.\n\nDebekatuta dago monopatinak, patinak edo motorrik gabeko antzeko aparatuak galtzadatik ibiltzea. Ibilgailu horiek espaloietatik eta oinezkoen guneetatik zirkulatu ahal izango dute, betiere oinezkoen abiadura berdinean badoaz.\n\nTxirrindulariek ibilgailuetako gidari guztiek dituzten betebehar berberak dituzte: alkoholik eta drogarik ez hartzea, seinale guztiak errespetatzea (semaforoak, stop eta utzi pasatzen, etab.).\n\nDebekatuta dago gidatzen den bitartean entzungailuak, telefono mugikorrak edo gailu elektronikoak erabiltzea.\n\nHiri barruko bideetan, ez da derrigorrezkoa kaskoa eramatea 16 urtetik beherakoentzat izan ezik. Hiriarteko bideetan derrigorrezkoa da.\n\nOinezkoen pasabideetan, oinezkoek lehentasuna dute beti ibilgailuen aurrean. Oinezkoen pasabideak gurutzatzeko, derrigorrezkoa da jaistea eta oinez igarotzea, bidegorri zati bat osatzen duen berariazko pasabide bat dagoenean izan ezik.\n\nHiri bakoitzak bere arauak izan ditzake ibilgailu horien erabilerari buruz. Ondorioz, erabili aurretik ondo informatu beharko zenuke.";
        textoayuda.text = ayuda;

        bocadilloayuda.SetActive(true);

        hablar(ayuda);

    }

    public void verNoAyuda() {
        callar();
        bocadilloayuda.SetActive(false);
    }

    public void volverAMenu() {
        callar();
        SceneManager.LoadScene("12pruebas");
        return;
    }

    /// <summary>
    /// Stops any speech in progress before starting the new text so that messages do not overlap;
    /// does nothing when voice is off.
    /// </summary>
    public void hablar(string texto) {
        if (g.reproducirvoz == true) {
            WindowsVoice.theVoice.VozDetiene();
            WindowsVoice.theVoice.VozReproduce(texto);
        }
    }


    public void callar() {
        WindowsVoice.theVoice.VozDetiene();
    }

    /// <summary>
    /// Switches speech on or off for this session and updates the label. Turning it off also stops
    /// current speech; the setting is not written to PlayerPrefs here.
    /// </summary>
    public void invierteVoz() {

        g.reproducirvoz = !g.reproducirvoz;

        if (g.reproducirvoz == false) {
            WindowsVoice.theVoice.VozDetiene();
            tvoz.text = "aotsa: ez";
        } else {
            tvoz.text = "aotsa: bai";
        }
    }
}
