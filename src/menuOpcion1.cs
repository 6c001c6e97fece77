/*
 * Each clickable menu option shows its own child speech bubble named Bocadillo and reveals the
 * shared bmasInfo button. A static name, shared by all instances, records the last clicked option,
 * so each click first hides that option's bubble and at most one bubble stays open.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class menuOpcion1 : MonoBehaviour
{

    private GameObject bmasinfo;
    private GameObject bjugarsingle;


    public Texture2D cursorMano;
    private CursorMode cursorMode = CursorMode.Auto;
    private Vector2 hotSpot = Vector2.zero;

    private string nombrePulsado;
    private static string rnombrePulsado; //ref para boton pulsado, una para todas las opciones
    private GameObject mibocadillo;



    void Awake()
    {

        bmasinfo = GameObject.Find("bmasInfo");

        mibocadillo = transform.Find("Bocadillo").gameObject;
        // Every instance's Awake resets the shared name to bopcion8, so an object with that name
        // and a Bocadillo child must exist for the first click on another option.
        rnombrePulsado = "bopcion8";
    }


    void Start()
    {


        //desactivacion de menus e iniciales
        bmasinfo.SetActive(false);
        mibocadillo.SetActive(false);


    }

    public virtual void OnMouseEnter()
    {
    }

    public virtual void OnMouseExit()
    {
    }



    public virtual void OnMouseClick()
    {


        nombrePulsado = name;

        //solo se ve un bocadillo a la vez
        if (!rnombrePulsado.Equals(nombrePulsado))
        {

            GameObject.Find(rnombrePulsado).transform.Find("Bocadillo").gameObject.SetActive(false);
        }
        rnombrePulsado = nombrePulsado;

        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        transform.Find("Bocadillo").gameObject.SetActive(true);
        bmasinfo.SetActive(true);

    }














}
