/*
 * Drives the test selection screen. A test button opens that test's presentation object, vehicle
 * preview and first info page, and numbered next and previous handlers step through the pages.
 * Paging state lives in the shared g.nprueba, g.npantalla and g.ntotalpantallas, which
 * pulsadoPrueba must set before any pulsadoMas or pulsadoMenos call; controlNext keeps the bnext
 * button in step with that state. pulsadoJugar then loads the scene for the chosen test, and
 * muestraEstrellas lights star images from the scores stored in g.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class iniciaPruebas : MonoBehaviour
{
    public Text tmensaje;
    public GameObject panelespere;
    public GameObject prueba1, prueba2, prueba3, prueba4, prueba5, prueba6, prueba7;


    /// <summary>
    /// These sizes are only defaults, since Unity fills serialized public arrays from the
    /// inspector. ocultaPantallas indexes fixed slots, so each array needs at least that many
    /// assigned entries, for example nine for pantallas4 and two for pantallas7.
    /// </summary>
    public GameObject[] pantallas1 = new GameObject[6];
    // los [] o () indican el número de elementos que tendrá el array de tipo GameObject

    public GameObject[] pantallas2 = new GameObject[6];
    public GameObject[] pantallas3 = new GameObject[6];
    public GameObject[] pantallas4 = new GameObject[9];
    public GameObject[] pantallas5 = new GameObject[5];
    public GameObject[] pantallas6 = new GameObject[6];
    public GameObject[] pantallas7 = new GameObject[2];
    public GameObject[] pantallas8 = new GameObject[2];
    public GameObject peaton, patinete, bicicleta, coche, autobus, helicoptero, desastre;
    private string tipo;



    private void Awake() //Awake es igual a Start pero se ejecuta antes que cualquier Start
    {
        // Hiding everything first leaves the screen with no test open. GameObject.Find only
        // returns active objects, so the star images must be active when muestraEstrellas runs
        // here.
        ocultaPantallas();
        ocultaPruebas();
        ocultaVehiculos();
        muestraEstrellas();
        panelespere.SetActive(false);
    }



    void Start()
    {
        tmensaje.GetComponent<Text>().text = "Erabiltzailea: " + g.nombreJugador;
        ocultaPruebas();
    }


    /// <summary>
    /// Turns off every info page of tests 1 to 7 by fixed index, whichever test is open, so any
    /// page handler can call it before showing a single page.
    /// </summary>
    public void ocultaPantallas()
    {

        //prueba1
        pantallas1[0].SetActive(false);
        pantallas1[1].SetActive(false);
        pantallas1[2].SetActive(false);
        pantallas1[3].SetActive(false);
        pantallas1[4].SetActive(false);
        pantallas1[5].SetActive(false);
        //prueba2
        pantallas2[0].SetActive(false);
        pantallas2[1].SetActive(false);
        pantallas2[2].SetActive(false);
        pantallas2[3].SetActive(false);
        pantallas2[4].SetActive(false);
        pantallas2[5].SetActive(false);
        //prueba3
        pantallas3[0].SetActive(false);
        pantallas3[1].SetActive(false);
        pantallas3[2].SetActive(false);
        pantallas3[3].SetActive(false);
        pantallas3[4].SetActive(false);
        pantallas3[5].SetActive(false);
        //prueba4
        pantallas4[0].SetActive(false);
        pantallas4[1].SetActive(false);
        pantallas4[2].SetActive(false);
        pantallas4[3].SetActive(false);
        pantallas4[4].SetActive(false);
        pantallas4[5].SetActive(false);
        pantallas4[6].SetActive(false);
        pantallas4[7].SetActive(false);
        pantallas4[8].SetActive(false);
        //prueba5
        pantallas5[0].SetActive(false);
        pantallas5[1].SetActive(false);
        pantallas5[2].SetActive(false);
        pantallas5[3].SetActive(false);
        pantallas5[4].SetActive(false);
        //prueba6
        pantallas6[0].SetActive(false);
        pantallas6[1].SetActive(false);
        pantallas6[2].SetActive(false);
        pantallas6[3].SetActive(false);
        pantallas6[4].SetActive(false);
        pantallas6[5].SetActive(false);
        //prueba7
        pantallas7[0].SetActive(false);
        pantallas7[1].SetActive(false);


    }


    public void ocultaPruebas()
    { //oculta los objetos que sólo son de presentación en cada escena
        prueba1.SetActive(false);
        prueba2.SetActive(false);
        prueba3.SetActive(false);
        prueba4.SetActive(false);
        prueba5.SetActive(false);
        prueba6.SetActive(false);
        prueba7.SetActive(false);

    }


    public void ocultaVehiculos()
    { //oculta los objetos que sólo son de presentación en cada escena
        peaton.SetActive(false);
        patinete.SetActive(false);
        bicicleta.SetActive(false);
        coche.SetActive(false);
        autobus.SetActive(false);
        helicoptero.SetActive(false);
        desastre.SetActive(false);

    }

    /// <summary>
    /// Closing hides all three groups but leaves g.nprueba and g.npantalla unchanged; the next
    /// pulsadoPrueba overwrites them.
    /// </summary>
    public void pulsadoCerrar()
    {
        ocultaPantallas();
        ocultaPruebas();
        ocultaVehiculos();
    }


    /// <summary>
    /// Test n's button (n from 1 to 7) opens its intro on page 1, with its vehicle preview.
    /// </summary>
    public void pulsadoPrueba(int n)
    {
        // The three tables are indexed by n - 1, so n must be 1 to 7 or the lookup throws. The
        // vehicle table puts bicicleta before patinete, unlike the field order, which matches test
        // 2 loading prueba2_bicicleta and test 3 loading prueba3_patinete.
        GameObject[][] pantallas = { pantallas1, pantallas2, pantallas3, pantallas4, pantallas5, pantallas6, pantallas7 };
        GameObject[] pruebas = { prueba1, prueba2, prueba3, prueba4, prueba5, prueba6, prueba7 };
        GameObject[] vehiculos = { peaton, bicicleta, patinete, coche, autobus, helicoptero, desastre };
        g.nprueba = n;
        g.npantalla = 1;
        // The page count comes from the array length: n = 4 gives 9, and n = 7 gives 2.
        g.ntotalpantallas = pantallas[n - 1].Length;
        pruebas[n - 1].SetActive(true);
        vehiculos[n - 1].SetActive(true);
        pantallas[n - 1][0].SetActive(true);
        controlNext();
    }




    public void controlNext()
    {
        // bnext is looked up by name on every call, so it must be active; it is disabled exactly
        // when the current page is the last one.
        if (g.npantalla == g.ntotalpantallas)
        {
            GameObject.Find("bnext").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("bnext").GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// Page-forward handler for test 1. Each pulsadoMas and pulsadoMenos pair is hard-wired to its
    /// own array and does not read g.nprueba, so a button must call the pair that belongs to the
    /// open test.
    /// </summary>
    public void pulsadoMas1()
    {

        // Example: test 4 on page 8 of 9 moves to page 9, shows pantallas4[8], and controlNext
        // then disables bnext; pressing again on page 9 changes nothing.
        if (g.npantalla < g.ntotalpantallas)
        {
            g.npantalla++;

            ocultaPantallas();

            // Pages are numbered from 1, array slots from 0.
            int n = g.npantalla - 1;
            pantallas1[n].SetActive(true);

        }
        controlNext();


    }


    public void pulsadoMenos1()
    {

        // Stepping back from page 1 reaches 0, which hides the test's presentation object instead
        // of showing a page. The vehicle preview stays on, and bnext becomes interactable again.
        if (g.npantalla > 0)
        {
            g.npantalla--;

            ocultaPantallas();
            int n = g.npantalla - 1;
            if (g.npantalla == 0) { prueba1.SetActive(false); }
            else { pantallas1[n].SetActive(true); }

        }
        controlNext();

    }



    /// <summary>
    /// Same paging as pulsadoMas1, applied to pantallas2.
    /// </summary>
    public void pulsadoMas2()
    {

        if (g.npantalla < g.ntotalpantallas)
        {
            g.npantalla++;

            ocultaPantallas();

            int n = g.npantalla - 1;
            pantallas2[n].SetActive(true);

        }
        controlNext();


    }


    public void pulsadoMenos2()
    {

        if (g.npantalla > 0)
        {
            g.npantalla--;

            ocultaPantallas();
            int n = g.npantalla - 1;
            if (g.npantalla == 0) { prueba2.SetActive(false); }
            else { pantallas2[n].SetActive(true); }

        }
        controlNext();

    }



    /// <summary>
    /// Same paging, applied to pantallas3.
    /// </summary>
    public void pulsadoMas3()
    {

        if (g.npantalla < g.ntotalpantallas)
        {
            g.npantalla++;

            ocultaPantallas();

            int n = g.npantalla - 1;
            pantallas3[n].SetActive(true);

        }
        controlNext();


    }


    public void pulsadoMenos3()
    {

        if (g.npantalla > 0)
        {
            g.npantalla--;

            ocultaPantallas();
            int n = g.npantalla - 1;
            if (g.npantalla == 0) { prueba3.SetActive(false); }
            else { pantallas3[n].SetActive(true); }

        }
        controlNext();

    }


    public void pulsadoMas4()
    {

        if (g.npantalla < g.ntotalpantallas)
        {
            g.npantalla++;

            ocultaPantallas();

            int n = g.npantalla - 1;
            pantallas4[n].SetActive(true);

        }
        controlNext();


    }


    public void pulsadoMenos4()
    {

        if (g.npantalla > 0)
        {
            g.npantalla--;

            ocultaPantallas();
            int n = g.npantalla - 1;
            if (g.npantalla == 0) { prueba4.SetActive(false); }
            else { pantallas4[n].SetActive(true); }

        }
        controlNext();

    }


    /// <summary>
    /// Same paging, applied to pantallas5, which holds five pages.
    /// </summary>
    public void pulsadoMas5()
    {

        if (g.npantalla < g.ntotalpantallas)
        {
            g.npantalla++;

            ocultaPantallas();

            int n = g.npantalla - 1;
            pantallas5[n].SetActive(true);

        }
        controlNext();


    }


    public void pulsadoMenos5()
    {

        if (g.npantalla > 0)
        {
            g.npantalla--;

            ocultaPantallas();
            int n = g.npantalla - 1;
            if (g.npantalla == 0) { prueba5.SetActive(false); }
            else { pantallas5[n].SetActive(true); }

        }
        controlNext();

    }

    public void pulsadoMas6()
    {

        if (g.npantalla < g.ntotalpantallas)
        {
            g.npantalla++;

            ocultaPantallas();

            int n = g.npantalla - 1;
            pantallas6[n].SetActive(true);

        }
        controlNext();


    }


    public void pulsadoMenos6()
    {

        if (g.npantalla > 0)
        {
            g.npantalla--;

            ocultaPantallas();
            int n = g.npantalla - 1;
            if (g.npantalla == 0) { prueba6.SetActive(false); }
            else { pantallas6[n].SetActive(true); }

        }
        controlNext();

    }



    /// <summary>
    /// Same paging, applied to pantallas7; with two pages, one step forward already reaches the
    /// last page.
    /// </summary>
    public void pulsadoMas7()
    {

        if (g.npantalla < g.ntotalpantallas)
        {
            g.npantalla++;

            ocultaPantallas();

            int n = g.npantalla - 1;
            pantallas7[n].SetActive(true);

        }
        controlNext();


    }


    /// <summary>
    /// Backing out of page 1 here hides prueba7, as in the other pulsadoMenos handlers.
    /// </summary>
    public void pulsadoMenos7()
    {

        if (g.npantalla > 0)
        {
            g.npantalla--;

            ocultaPantallas();
            int n = g.npantalla - 1;
            if (g.npantalla == 0) { prueba7.SetActive(false); }
            else { pantallas7[n].SetActive(true); }

        }
        controlNext();

    }





    /// <summary>
    /// Shows the wait panel, then loads the scene for g.nprueba; LoadScene without a mode replaces
    /// the current scene. Any value outside 1 to 7 shows the panel and loads nothing.
    /// </summary>
    public void pulsadoJugar() //que prueba abrir?
    {

        panelespere.SetActive(true);




        switch (g.nprueba)
        {
            // hay que cargar cada escena que se ejecute la prueba

            case 1:
                SceneManager.LoadScene("prueba1_peaton");
                break;

            case 2:
                SceneManager.LoadScene("prueba2_bicicleta");
                break;

            case 3:
                SceneManager.LoadScene("prueba3_patinete");
                break;

            case 4:
                SceneManager.LoadScene("prueba4_auto");
                break;

            case 5:
                SceneManager.LoadScene("prueba5_bus");
                break;

            case 6:
                SceneManager.LoadScene("prueba6_helicoptero");
                break;
            case 7:
                SceneManager.LoadScene("prueba7_drogas");
                break;



        }

    }

    /// <summary>
    /// Each score in g.ejercicio1 to g.ejercicio6 lights up to three stars: a score of 2 for test 3
    /// turns estrella31 and estrella32 opaque white. Stars above the score are left untouched and
    /// keep their scene color. Test 7 has no stars here.
    /// </summary>
    public void muestraEstrellas()
    {
        if (g.ejercicio1 > 0) { GameObject.Find("estrella11").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio1 > 1) { GameObject.Find("estrella12").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio1 > 2) { GameObject.Find("estrella13").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }

        if (g.ejercicio2 > 0) { GameObject.Find("estrella21").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio2 > 1) { GameObject.Find("estrella22").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio2 > 2) { GameObject.Find("estrella23").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }

        if (g.ejercicio3 > 0) { GameObject.Find("estrella31").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio3 > 1) { GameObject.Find("estrella32").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio3 > 2) { GameObject.Find("estrella33").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }

        if (g.ejercicio4 > 0) { GameObject.Find("estrella41").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio4 > 1) { GameObject.Find("estrella42").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio4 > 2) { GameObject.Find("estrella43").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }

        if (g.ejercicio5 > 0) { GameObject.Find("estrella51").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio5 > 1) { GameObject.Find("estrella52").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio5 > 2) { GameObject.Find("estrella53").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }

        if (g.ejercicio6 > 0) { GameObject.Find("estrella61").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio6 > 1) { GameObject.Find("estrella62").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }
        if (g.ejercicio6 > 2) { GameObject.Find("estrella63").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); }


    }










}
