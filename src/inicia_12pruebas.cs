/*
 * On load, adds the 88musicaMenu scene alongside this one unless an active object named MUSICA
 * already exists, then hides the wait panel and shows the player name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class inicia_12pruebas : MonoBehaviour
{
    public GameObject panelespere;
    public Text tmensaje;


    private void Awake()
    {
        //desactivacion musica en Simulador
        if (GameObject.Find("MUSICA")) { } else //En el primer inicio en el menu
        {


            SceneManager.LoadScene("88musicaMenu", LoadSceneMode.Additive);


        }





    }






    void Start()
    {
        panelespere.SetActive(false);
        tmensaje.text = "Erabiltzailea: " + g.nombreJugador;


    }

    void Update()
    {

    }



}
