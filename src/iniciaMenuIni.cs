/*
 * Sets up the start menu: shows the menu and selection panels, hides the introduction, resets
 * g.pantalla to 0 and writes the player name into the active object named tmensaje.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class iniciaMenuIni : MonoBehaviour
{
    public GameObject panelintroduccion;
    public GameObject panelmenu;
    public GameObject panelseleccion;

    public static bool internet;


    void Start()
    {
        panelmenu.SetActive(true);
        panelintroduccion.SetActive(false);
        panelseleccion.SetActive(true);

        g.pantalla = 0;
        GameObject.Find("tmensaje").GetComponent<Text>().text = "Jugador: " + g.nombreJugador;


    }





    void Update()
    {
    }


}
