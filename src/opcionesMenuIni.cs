/*
 * Handles the main menu buttons. pulsaBoton switches on the GameObject name to load a scene, open
 * a PDF under the working directory, or swap panels; names not listed do nothing. The three panel
 * fields are set in the Inspector. Both show methods set g.pantalla to 1 and hide panelmenu before
 * showing their own panel.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class opcionesMenuIni : MonoBehaviour
{
    public virtual void pulsaBoton()
    {
        string boton = base.name;
        Debug.Log("pulsado sobre " + boton);
        // A null name matches no case and is ignored.
        switch (boton)
        {
            case "bopc1":
                this.mostrarPanelIntroduccion();
                return;
            case "bopc2":
                SceneManager.LoadScene("12pruebas");
                return;
            case "bopc4":
                // The path is relative to the process working directory, so it resolves only when
                // the app runs from the folder that holds Datuak.
                Application.OpenURL(Environment.CurrentDirectory + "/Datuak/EdukiDidaktikoak.pdf");
                return;
            case "bopc5":
                SceneManager.LoadScene("18guia");
                return;
            case "bopc6":
                SceneManager.LoadScene("16propuestas");
                return;
            case "bopc7":
                this.mostrarPanelHistoria();
                return;
            case "bquit1":
                SceneManager.LoadScene("99Creditos");
                return;
            case "bquitA":
                SceneManager.LoadScene("11menuIni");
                return;
        }
    }

    public virtual void mostrarPanelIntroduccion()
    {
        g.pantalla = 1;
        this.panelmenu.SetActive(false);
        this.panelintroduccion.SetActive(true);
    }

    public virtual void mostrarPanelHistoria()
    {
        g.pantalla = 1;
        this.panelmenu.SetActive(false);
        this.panelhistoria.SetActive(true);
    }

    public GameObject panelintroduccion;

    public GameObject panelhistoria;

    public GameObject panelmenu;
}
