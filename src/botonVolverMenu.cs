/*
 * Loads the scene named "11menuIni" when the button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class botonVolverMenu : MonoBehaviour
{
	 public void pulsaBoton() {
	 	SceneManager.LoadScene("11menuIni");
	 }
}
