/*
 * Gives the selection screen's buttons the same hover cursor as the menu. pulsaBoton shows the
 * Bocadillo object for "opcion02" and "opcion09" and loads "menuIni" for "quit". The Bocadillo
 * reference comes from Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cursoresPanelSeleccion : MonoBehaviour
{
    private void Start()
    {
        // Find sees only active objects, so Bocadillo must still be active when this runs;
        // iniciaMenuSeleccion hides it in its own Start.
        this.bocadillo = GameObject.Find("CANVAS/Bocadillo");
        Debug.Log("inicia panel seleccion, boton=" + base.name);
    }

    public virtual void OnMouseEnter()
    {
        Cursor.SetCursor(this.cursorMano, this.hotSpot, this.cursorMode);
    }

    public virtual void OnMouseExit()
    {
        Cursor.SetCursor(null, Vector2.zero, this.cursorMode);
    }

    public virtual void pulsaBoton()
    {
        Debug.Log("pulsado un boton");
        string boton = base.name;
        if (boton != null)
        {
            if (boton != "opcion02")
            {
                if (boton != "opcion09")
                {
                    if (boton != "quit")
                    {
                        // Any other name leaves the click without effect.
                        return;
                    }
                    SceneManager.LoadScene("menuIni");
                }
                else
                {
                    Debug.Log("pulsado boton 9");
                    this.bocadillo.SetActive(true);
                }
            }
            else
            {
                Debug.Log("pulsado boton 2");
                this.bocadillo.SetActive(true);
            }
        }
    }

    public Texture2D cursorMano;

    private Vector2 hotSpot = Vector2.zero;

    private CursorMode cursorMode;

    private GameObject bocadillo;
}
