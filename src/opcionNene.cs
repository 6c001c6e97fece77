/*
 * Shows one of eleven character models under NENES, chosen by g.characterSelected. Awake caches
 * the models, Start displays the current choice, and each pulsaBoton call advances the choice,
 * wraps it from 10 back to 0, shows it and saves it to PlayerPrefs under PlayerCaracter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class opcionNene : MonoBehaviour
{//script parte izquierda Menu principal


    private GameObject nene0, nene1, nene2, nene3, nene4, nene5, nene6, nene7, nene8, nene9, nene10;

    public virtual void Awake()
    {//recogida de locos



        // All must be active here, or Find returns null.
        nene0 = GameObject.Find("NENES/nene0");
        nene1 = GameObject.Find("NENES/nene1");
        nene2 = GameObject.Find("NENES/nene2");
        nene3 = GameObject.Find("NENES/nene3");
        nene4 = GameObject.Find("NENES/nene4");
        nene5 = GameObject.Find("NENES/nene5");
        nene6 = GameObject.Find("NENES/nene6");
        nene7 = GameObject.Find("NENES/nene7");
        nene8 = GameObject.Find("NENES/nene8");
        nene9 = GameObject.Find("NENES/nene9");
        nene10 = GameObject.Find("NENES/nene10");


    }

    // Start is called before the first frame update
    private void Start()
    {

        muestraNene();
    }

    public virtual void pulsaBoton()
    {
        g.characterSelected++;
        // Cycle example: 9 goes to 10, and 10 wraps to 0.
        if (g.characterSelected > 10) { g.characterSelected = 0; }
        muestraNene();

        //almacenamiento con localStorage
        PlayerPrefs.SetInt("PlayerCaracter", g.characterSelected);
        // Save writes the preference to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();

    }


    public virtual void ocultaNenes()
    {

        // The references were cached in Awake, so deactivating the models here does not break
        // later calls, even though GameObject.Find could no longer reach them.
        nene0.SetActive(false);
        nene1.SetActive(false);
        nene2.SetActive(false);
        nene3.SetActive(false);
        nene4.SetActive(false);
        nene5.SetActive(false);
        nene6.SetActive(false);
        nene7.SetActive(false);
        nene8.SetActive(false);
        nene9.SetActive(false);
        nene10.SetActive(false);

    }


    public virtual void muestraNene()
    {
        int n = g.characterSelected;
        // Hiding every model first means exactly one is visible for values 0 to 10; any other
        // value leaves all eleven hidden.
        ocultaNenes();
        switch (n)
        {
            case 0: nene0.SetActive(true); break;
            case 1: nene1.SetActive(true); break;
            case 2: nene2.SetActive(true); break;
            case 3: nene3.SetActive(true); break;
            case 4: nene4.SetActive(true); break;
            case 5: nene5.SetActive(true); break;
            case 6: nene6.SetActive(true); break;
            case 7: nene7.SetActive(true); break;
            case 8: nene8.SetActive(true); break;
            case 9: nene9.SetActive(true); break;
            case 10: nene10.SetActive(true); break;



        }
    }




}
