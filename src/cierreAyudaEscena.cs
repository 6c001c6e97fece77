/*
 * Hides the help bubble when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cierreAyudaEscena : MonoBehaviour
{
	public GameObject bocadilloAyuda;
	public void cerrar() {
		bocadilloAyuda.SetActive(false);
	}

}
