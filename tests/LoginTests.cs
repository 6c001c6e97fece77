// Log in: opcionesInicio on the log-in screen, with the engine stand-in playing the engine.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoginTests
{
    Text tmensaje;
    InputField tnombrejugador;
    opcionesInicio blogin, bquit;

    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts from an emptied and saved
    /// prefs file and a fresh log-in screen.
    /// </summary>
    public LoginTests()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        StartScreen();
    }

    /// <summary>The log-in screen as the game starts it: its named objects, then a frame.</summary>
    void StartScreen()
    {
        Host.Reset();
        tmensaje = new GameObject("tmensaje").AddComponent<Text>();
        tnombrejugador = new GameObject("tnombrejugador").AddComponent<InputField>();
        // g is given the message text too, and both buttons share the same name field and message
        // text.
        new GameObject("g").AddComponent<g>().tmensaje = tmensaje;
        blogin = Boton("blogin");
        bquit = Boton("bquit");
        Host.Frame();
    }

    opcionesInicio Boton(string name)
    {
        opcionesInicio boton = new GameObject(name).AddComponent<opcionesInicio>();
        boton.tnombrejugador = tnombrejugador;
        boton.tmensaje = tmensaje;
        return boton;
    }

    string LogIn(string name)
    {
        tnombrejugador.text = name;
        blogin.pulsaBoton();
        // The scene load takes effect within the frame, so the active scene name is read after it.
        Host.Frame();
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void NewPupilIsSavedAndAnExistingOneIsReadBack()
    {
        Assert.Equal("11menuini", LogIn("Ane"));
        Assert.Equal("Ane", PlayerPrefs.GetString("AnePlayerName"));
        Assert.Equal(1, PlayerPrefs.GetInt("AnecalidadRender"));
        // The default -1 makes a key that was never written fail, instead of passing as 0.
        for (int i = 1; i <= 6; i++) Assert.Equal(0, PlayerPrefs.GetInt("Aneejercicio" + i, -1));
        PlayerPrefs.SetInt("Aneejercicio3", 2);
        PlayerPrefs.SetInt("AnecalidadRender", -1);
        PlayerPrefs.Save();
        // Clearing g.ejercicio3 here means the 2 read after the next log-in can only have come
        // from the saved prefs.
        g.ejercicio3 = 0;

        StartScreen();
        Assert.Equal("11menuini", LogIn("Ane"));
        Assert.Equal("Ane", g.nombreJugador);
        Assert.Equal(2, g.ejercicio3);
        Assert.Equal(-1, g.calidadRender);
        Assert.Equal(-1, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void EmptyNameAsksForItAndLoadsNothing()
    {
        // An empty name loads no scene, so the active scene name stays empty.
        Assert.Equal("", LogIn(""));
        Assert.Equal("<color=red>Idatzi zure izena</color>", tmensaje.text);
        Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
    }

    [Fact]
    public void QuitLoadsTheCredits()
    {
        bquit.pulsaBoton();
        Host.Frame();
        Assert.Equal("99Creditos", SceneManager.GetActiveScene().name);
    }
}
