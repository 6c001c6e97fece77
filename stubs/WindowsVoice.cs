// Stand-in for the wrapper of a Windows-only text-to-speech plug-in, which can't run here: it
// prints the text it would speak and keeps it while it is being spoken.
using System;
using UnityEngine;

public class WindowsVoice : MonoBehaviour
{
    public static WindowsVoice theVoice;

    /// <summary>The text being spoken; null when silent.</summary>
    public string speaking;

    void Awake() { theVoice = this; }

    public void VozReproduce(string texto)
    {
        Console.WriteLine("WindowsVoice: " + texto);
        speaking = texto;
    }

    public void VozDetiene() { speaking = null; }
}
