/*
 * Stores the clicked object's name, parsed as an integer, in g.botonSeleccionado; a non-numeric
 * name throws FormatException.
 */
using UnityEngine;

public class pulsadoBotonPartida : MonoBehaviour
{
    public void miPulsacion()
    {
        g.botonSeleccionado = int.Parse(base.name);
    }
}
