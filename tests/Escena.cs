// Shared by the tests: builds the named objects a scene's scripts look up or are wired to, as the
// scene would hold them, and plays the pupil's part.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Escena
{
    /// <summary>The markers the scenes of tests 1-5 look up by name.</summary>
    public static readonly string[] Ciudad =
    {
        "puntoInicio11", "puntoInicio12", "puntoInicio13", "puntoMedio12", "puntoMedio13A", "puntoMedio13B",
        "puntoFinal11", "puntoFinal12", "puntoFinal13", "estrella1", "estrella2", "estrella3",
        "vidas1", "vidas2", "vidas3", "baseMensajesIni", "baseMensajesPreg", "trenNaranja",
    };

    /// <summary>A new start for the pupil Ane, at the level saved under her name and
    /// <paramref name="ejercicio"/>, with the quiz loaded from Datuak/ by g as the first screen does,
    /// and the voice each test scene carries.</summary>
    public static void Nueva(string ejercicio = null, int nivel = 0)
    {
        PlayerPrefs.DeleteAll();
        if (ejercicio != null) PlayerPrefs.SetInt("Ane" + ejercicio, nivel);
        PlayerPrefs.Save();
        Host.Reset();
        new GameObject("g").AddComponent<g>().cargaPreguntas();
        Host.Reset();
        new GameObject("voz").AddComponent<WindowsVoice>();
        UnityEngine.Random.InitState(1);
        g.nombreJugador = "Ane";
        g.calidadRender = 1;
        g.jugando = g.pedaleando = g.reproducirvoz = false;
        g.mensajeError = g.hayPregunta = g.respondidoA = 0;
        g.margenerror = 0;
        g.suelo = g.rsuelo = "";
        g.caballosAuto = 200;
    }

    /// <summary>Named markers, each with an Animation and an Image, ten units apart along x at z = 100.</summary>
    public static void Marcas(params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            GameObject marca = new GameObject(names[i]);
            marca.AddComponent<Animation>();
            marca.AddComponent<Image>();
            marca.transform.position = new Vector3(10 * i, 0, 100);
        }
    }

    /// <summary>A box collider: ground (top at y = 0 when <paramref name="centro"/>.y is -0.5 and
    /// the height 1), an obstacle or a trigger, named as the rules read it.</summary>
    public static GameObject Caja(string name, Vector3 centro, Vector3 tamaño, bool trigger = false)
    {
        GameObject caja = new GameObject(name);
        caja.transform.position = centro;
        BoxCollider box = caja.AddComponent<BoxCollider>();
        box.size = tamaño;
        box.isTrigger = trigger;
        return caja;
    }

    /// <summary>A script on its own object with an AudioSource; <paramref name="cablear"/> sets the
    /// fields the test cares about, and every public field still empty gets an object of its own.</summary>
    public static T Guion<T>(string name, Action<T> cablear = null) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(name);
        go.AddComponent<AudioSource>();
        T script = go.AddComponent<T>();
        cablear?.Invoke(script);
        Cablea(script);
        return script;
    }

    /// <summary>The player: its script, a Rigidbody, an Animator and a unit box just above its feet,
    /// so that the ground ray from its position starts outside it.</summary>
    public static T Jugador<T>(string name, Action<T> cablear = null) where T : MonoBehaviour, new()
    {
        T script = Guion(name, cablear);
        script.gameObject.AddComponent<Rigidbody>();
        script.gameObject.AddComponent<Animator>();
        script.gameObject.AddComponent<BoxCollider>().center = new Vector3(0, 0.6f, 0);
        return script;
    }

    /// <summary>Fills the empty public fields as a scene would: botonA/B/C with the answer
    /// buttons bA/bB/bC, other objects with one named after the field.</summary>
    public static void Cablea(object script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type) || field.GetValue(script) is UnityEngine.Object o && o != null) continue;
            object value;
            if (type == typeof(GameObject))
            {
                bool boton = field.Name.Length == 6 && field.Name.StartsWith("boton");
                GameObject go = new GameObject(boton ? "b" + field.Name[5] : field.Name);
                if (boton) go.AddComponent<cursoresPreguntas>();
                go.AddComponent<Animation>();
                go.AddComponent<Image>();
                value = go;
            }
            else if (type == typeof(Transform)) value = new GameObject(field.Name).transform;
            else if (typeof(Component).IsAssignableFrom(type))
                value = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(field.Name), null);
            else
            {
                value = Activator.CreateInstance(type);
                ((UnityEngine.Object)value).name = field.Name;
            }
            field.SetValue(script, value);
        }
    }

    /// <summary>Presses, lets the frame end, and tells the scene loaded.</summary>
    public static string Cargada(Action pulsar)
    {
        pulsar();
        Host.Frame();
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>Presses the right answer button, or the one after it.</summary>
    public static void Responde(bool bien)
    {
        int n = bien ? g.correcta : g.correcta % 3 + 1;
        GameObject.Find("b" + "ABC"[n - 1]).GetComponent<cursoresPreguntas>().pulsaBoton();
    }
}
