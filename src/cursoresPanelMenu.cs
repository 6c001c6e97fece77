/*
 * Handles a menu button. The cursor changes to cursorMano while the pointer is over this object's
 * collider. pulsaBoton acts on the GameObject's own name: it opens a PDF under the working
 * directory, loads a scene, or shows the introduction panel. Awake finds the three panels by
 * hierarchy path, and GameObject.Find returns only active objects, so they must be active then for
 * mostrarPanelIntroduccion to work.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cursoresPanelMenu : MonoBehaviour
{
    public virtual void Awake()
    {
        this.panelmenu = GameObject.Find("CANVAS/panelNegro/panelMenu");
        this.panelintroduccion = GameObject.Find("CANVAS/panelIntroduccion");
        this.panelseleccion = GameObject.Find("CANVAS/panelSeleccion");
    }

    public virtual void OnMouseEnter()
    {
        // These mouse callbacks need a collider on this object; a zero hotSpot makes the texture's
        // top-left corner the click point.
        Cursor.SetCursor(this.cursorMano, this.hotSpot, this.cursorMode);
    }

    public virtual void OnMouseExit()
    {
        // A null texture restores the system cursor.
        Cursor.SetCursor(null, Vector2.zero, this.cursorMode);
    }

    public virtual void pulsaBoton()
    {
        // The same script serves several buttons, and its name picks the branch; names not listed
        // do nothing.
        string boton = base.name;
        if (boton != null)
        {
            if (boton != "bopcion1")
            {
                if (boton != "bopcion2")
                {
                    if (boton == "bopcion3")
                    {
                        // The path is built from the process working directory, so it resolves
                        // only when the app runs from the folder that holds pdfs.
                        Application.OpenURL(Environment.CurrentDirectory + "/pdfs/Ikaslearen_gida.pdf");
                        return;
                    }
                    if (boton == "bopcion4")
                    {
                        Application.OpenURL(Environment.CurrentDirectory + "/pdfs/Gelan_Lantzeko_Jolasak.pdf");
                        return;
                    }
                    if (boton != "bquit2")
                    {
                        return;
                    }
                    // Reached only for "bquit2"; the guard above returns for every other unlisted
                    // name.
                    SceneManager.LoadScene("zcreditos");
                }
                else
                {
                    SceneManager.LoadScene("Menu");
                }
            }
            else
            {
                this.mostrarPanelIntroduccion();
            }
        }
    }

    public virtual void mostrarPanelIntroduccion()
    {
        Debug.Log("mostrarPanelIntroduccion, nombre=" + this.panelintroduccion.name);
        g.pantalla = 1;
        // Resets the cursor here too, before the panels switch.
        Cursor.SetCursor(null, Vector2.zero, this.cursorMode);
        // Hiding selection and menu first leaves the introduction panel as the only one of the
        // three active.
        this.panelseleccion.SetActive(false);
        this.panelmenu.SetActive(false);
        this.panelintroduccion.SetActive(true);
    }

    private GameObject panelintroduccion;

    private GameObject panelseleccion;

    private GameObject panelmenu;

    public Texture2D cursorMano;

    private Vector2 hotSpot = Vector2.zero;

    private CursorMode cursorMode;
}
