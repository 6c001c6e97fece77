/*
 * Finds Ocultacion and Bocadillo in Awake while they are still active and visible to
 * GameObject.Find, then hides both in Start, so the screen opens with neither shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class iniciaMenuSeleccion : MonoBehaviour
{
    public virtual void Awake()
    {
        this.panelocultacion = GameObject.Find("CANVAS/Ocultacion");
        this.bocadillo = GameObject.Find("CANVAS/Bocadillo");
    }

    private void Start()
    {
        this.panelocultacion.SetActive(false);
        this.bocadillo.SetActive(false);
    }

    private GameObject panelocultacion;

    private GameObject bocadillo;
}
