// Quiz load: g on the first screen reads the quiz from Datuak/ in the folder the game starts in.
// The test output holds a copy of the shipped Datuak/ and is the current folder when tests run.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizLoadTests
{
    /// <summary>
    /// Resets the host, wires a new Text named tmensaje into a fresh g, adds a CANVAS_TITULO
    /// object, runs one frame and returns the message text, where load errors appear.
    /// </summary>
    static Text StartScreen()
    {
        Host.Reset();
        Text tmensaje = new GameObject("tmensaje").AddComponent<Text>();
        new GameObject("g").AddComponent<g>().tmensaje = tmensaje;
        new GameObject("CANVAS_TITULO");
        Host.Frame();
        return tmensaje;
    }

    [Fact]
    public void TheShippedFilesLoadWithOneAnswerLineAQuestion()
    {
        Text tmensaje = StartScreen();
        // An empty message means the load reported no error.
        Assert.Equal("", tmensaje.text);
        Assert.True(g.npreguntas >= 66);
        // The three answer arrays each hold one entry per question.
        Assert.Equal(g.npreguntas, g.respuestas1.Length);
        Assert.Equal(g.npreguntas, g.respuestas2.Length);
        Assert.Equal(g.npreguntas, g.respuestas3.Length);
        Assert.Equal("Bizikletan, zer jantzi behar da buruan?", g.preguntas[23]);
        Assert.Equal("Kaskoa", g.respuestas1[23]);
        Assert.Equal("Ezer ez", g.respuestas3[23]);
    }

    [Fact]
    public void AMissingFileAndUnequalCountsAreShown()
    {
        // The shipped folder is kept so the finally block can switch back to it.
        string shipped = Environment.CurrentDirectory;
        string folder = Directory.CreateTempSubdirectory().FullName;
        // The quiz files are copied into a temporary folder, so deleting or rewriting files there
        // leaves the shipped copy untouched.
        Directory.CreateDirectory(folder + "/Datuak");
        foreach (string file in Directory.GetFiles(shipped + "/Datuak"))
            File.Copy(file, folder + "/Datuak/" + Path.GetFileName(file));
        try
        {
            Environment.CurrentDirectory = folder;
            File.Delete(folder + "/Datuak/erantzunak_ez1.txt");
            Assert.Equal("Ez da fitxategia aurkitu: " + folder + "/Datuak/erantzunak_ez1.txt", StartScreen().text);

            // A one-line answer file cannot match the 66 or more questions, so the count check
            // fails.
            File.WriteAllLines(folder + "/Datuak/erantzunak_ez1.txt", new[] { "Ez" });
            Assert.Equal("Galdera eta erantzun kopurua ez da berbera.", StartScreen().text);
        }
        finally
        {
            Environment.CurrentDirectory = shipped;
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void TheTitleGoesAfterThreeAndAHalfSeconds()
    {
        StartScreen();
        Host.Run(3.4f);
        Assert.True(GameObject.Find("CANVAS_TITULO"));
        // 3.4 plus 0.2 seconds passes the 3.5 second mark, so the title must be gone.
        Host.Run(0.2f);
        Assert.False(GameObject.Find("CANVAS_TITULO"));
    }
}
