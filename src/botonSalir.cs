/*
 * Loads the scene named "12pruebas" when the button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class botonSalir : MonoBehaviour
{
	 public virtual void pulsaBoton() {
	 	SceneManager.LoadScene("12pruebas");
	 }
}
