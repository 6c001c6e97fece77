/*
 * Opens the main menu with the introduction and story panels hidden, shows the player name from
 * g.nombreJugador and resets g.pantalla to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class inicia_11menuIni : MonoBehaviour
{
    public GameObject panelintroduccion;
    public GameObject panelhistoria;
    public GameObject panelmenu;
    
    public Text tmensaje;

    void Start()
    {
        panelmenu.SetActive(true);
        panelintroduccion.SetActive(false);
        panelhistoria.SetActive(false);

        tmensaje.text="Erabiltzailea: " + g.nombreJugador; 
       g.pantalla = 0;
       

      

    }


}
