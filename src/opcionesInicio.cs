using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class opcionesInicio : MonoBehaviour
{
    private void Start()
    {
    }

    /// <summary>
    /// bquit goes to the credits; blogin loads the menu only after a non-empty name has been
    /// accepted.
    /// </summary>
    public virtual void pulsaBoton()
    {
        string a = base.name;
        if (a != null)
        {
            if (!(a == "bquit"))
            {
                if (!(a == "blogin"))
                {
                    return;
                }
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

    /// <summary>
    /// All saved keys are the typed name followed by a suffix, so each pupil's progress sits in its
    /// own PlayerPrefs entries.
    /// </summary>
    public void controlaNombreUsuario()
    {
        string text = this.tnombrejugador.text;
        if (!text.Equals(string.Empty))
        {
            // The PlayerName entry holds the name itself; an empty result means no saved pupil by
            // that name, since only non-empty names are ever stored.
            g.nombreJugador = PlayerPrefs.GetString(text + "PlayerName");
            if (!g.nombreJugador.Equals(string.Empty))
            {
                Debug.Log("jugador existente");
                g.calidadRender = PlayerPrefs.GetInt(text + "calidadRender");
                g.ejercicio1 = PlayerPrefs.GetInt(text + "ejercicio1");
                g.ejercicio2 = PlayerPrefs.GetInt(text + "ejercicio2");
                g.ejercicio3 = PlayerPrefs.GetInt(text + "ejercicio3");
                g.ejercicio4 = PlayerPrefs.GetInt(text + "ejercicio4");
                g.ejercicio5 = PlayerPrefs.GetInt(text + "ejercicio5");
                g.ejercicio6 = PlayerPrefs.GetInt(text + "ejercicio6");
                QualitySettings.SetQualityLevel(g.calidadRender, true);
            }
            else
            {
                Debug.Log("jugador nuevo");
                // A new pupil starts at quality level 1 with all six exercises at 0; these values
                // are saved to disk right away.
                PlayerPrefs.SetString(text + "PlayerName", text);
                PlayerPrefs.SetInt(text + "calidadRender", 1);
                PlayerPrefs.SetInt(text + "ejercicio1", 0);
                PlayerPrefs.SetInt(text + "ejercicio2", 0);
                PlayerPrefs.SetInt(text + "ejercicio3", 0);
                PlayerPrefs.SetInt(text + "ejercicio4", 0);
                PlayerPrefs.SetInt(text + "ejercicio5", 0);
                PlayerPrefs.SetInt(text + "ejercicio6", 0);
                PlayerPrefs.Save();
                g.nombreJugador = text;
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
            this.ok = false;
            // Shown when the name field is empty; ok stays false so no scene is loaded.
            this.tmensaje.text = "<color=red>Idatzi zure izena</color>";
        }
    }

    public InputField tnombrejugador;

    public Text tmensaje;

    private bool ok;
}
