// The engine's part for the game's first screen, the log-in: it builds the screen's named objects,
// runs the frames, types the name given on the command line, presses blogin and prints the result.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Hasiera
{
    static void Main(string[] args)
    {
        Text tmensaje = new GameObject("tmensaje").AddComponent<Text>();
        InputField tnombrejugador = new GameObject("tnombrejugador").AddComponent<InputField>();
        new GameObject("g").AddComponent<g>().tmensaje = tmensaje;
        opcionesInicio blogin = Boton("blogin", tnombrejugador, tmensaje);
        Boton("bquit", tnombrejugador, tmensaje);
        new GameObject("CANVAS_TITULO");

        Host.Run(4f);
        Console.WriteLine("CANVAS_TITULO: " + (GameObject.Find("CANVAS_TITULO") ? "shown" : "gone"));
        tnombrejugador.text = args.Length > 0 ? args[0] : "";
        blogin.pulsaBoton();
        Host.Frame();
        Console.WriteLine("tmensaje: " + tmensaje.text);
        Console.WriteLine("scene loaded: " + (SceneManager.GetActiveScene().name == "" ? "none" : SceneManager.GetActiveScene().name));
    }

    static opcionesInicio Boton(string name, InputField tnombrejugador, Text tmensaje)
    {
        opcionesInicio boton = new GameObject(name).AddComponent<opcionesInicio>();
        boton.tnombrejugador = tnombrejugador;
        boton.tmensaje = tmensaje;
        return boton;
    }
}
