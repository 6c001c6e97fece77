/*
 * Runs the login screen. pulsaBoton dispatches on the button name: "bquit" loads the credits
 * scene, and "blogin" runs controlaNombreUsuario and loads "11menuini" only if ok comes back true.
 * controlaNombreUsuario uses the typed name as a prefix for PlayerPrefs keys. It loads an existing
 * profile into g or creates one with defaults, then applies the stored quality level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class opcionesInicio : MonoBehaviour
{
    private void Start()
    {
    }

    public virtual void pulsaBoton()
    {
        string boton = base.name;
        if (boton != null)
        {
            if (boton != "bquit")
            {
                if (boton != "blogin")
                {
                    return;
                }
                // ok is written on every call before it is read here, so an empty name keeps the
                // current scene and shows the message instead.
                this.controlaNombreUsuario();
                if (this.ok)
                {
                    SceneManager.LoadScene("11menuini");
                    return;
                }
            }
            else
            {
                SceneManager.LoadScene("99Creditos");
            }
        }
    }

    public void controlaNombreUsuario()
    {
        string nombre = this.tnombrejugador.text;
        // The typed name prefixes each key: "abc" gives "abcPlayerName", "abccalidadRender",
        // "abcejercicio1" and so on, one profile per name.
        if (!nombre.Equals(string.Empty))
        {
            // GetString returns an empty string for a missing key, which sends the name down the
            // new-player branch.
            g.nombreJugador = PlayerPrefs.GetString(nombre + "PlayerName");
            if (!g.nombreJugador.Equals(string.Empty))
            {
                Debug.Log("jugador existente");
                g.calidadRender = PlayerPrefs.GetInt(nombre + "calidadRender");
                g.ejercicio1 = PlayerPrefs.GetInt(nombre + "ejercicio1");
                g.ejercicio2 = PlayerPrefs.GetInt(nombre + "ejercicio2");
                g.ejercicio3 = PlayerPrefs.GetInt(nombre + "ejercicio3");
                g.ejercicio4 = PlayerPrefs.GetInt(nombre + "ejercicio4");
                g.ejercicio5 = PlayerPrefs.GetInt(nombre + "ejercicio5");
                g.ejercicio6 = PlayerPrefs.GetInt(nombre + "ejercicio6");
                // Passing true applies expensive changes such as anti-aliasing at once.
                QualitySettings.SetQualityLevel(g.calidadRender, true);
            }
            else
            {
                Debug.Log("jugador nuevo");
                // Writes quality 1 and all six ejercicio values as 0, saves to disk immediately,
                // then mirrors the same values into g.
                PlayerPrefs.SetString(nombre + "PlayerName", nombre);
                PlayerPrefs.SetInt(nombre + "calidadRender", 1);
                PlayerPrefs.SetInt(nombre + "ejercicio1", 0);
                PlayerPrefs.SetInt(nombre + "ejercicio2", 0);
                PlayerPrefs.SetInt(nombre + "ejercicio3", 0);
                PlayerPrefs.SetInt(nombre + "ejercicio4", 0);
                PlayerPrefs.SetInt(nombre + "ejercicio5", 0);
                PlayerPrefs.SetInt(nombre + "ejercicio6", 0);
                PlayerPrefs.Save();
                g.nombreJugador = nombre;
                g.calidadRender = 1;
                g.ejercicio1 = 0;
                g.ejercicio2 = 0;
                g.ejercicio3 = 0;
                g.ejercicio4 = 0;
                g.ejercicio5 = 0;
                g.ejercicio6 = 0;
                QualitySettings.SetQualityLevel(1, true);
            }
            this.ok = true;
        }
        else
        {
            // Only an empty field gets here; a name of just spaces counts as non-empty and gets a
            // profile.
            this.ok = false;
            this.tmensaje.text = "<color=red>Idatzi zure izena</color>";
        }
    }

    public InputField tnombrejugador;

    public Text tmensaje;

    private bool ok;
}
