// Across the test scenes, each built by its own tests' builder: a life lost after a waypoint or the
// first goal (tests 1-6), and the voice button and narration (tests 1 and 3-7).
using UnityEngine;
using Xunit;

public class EscenasTests
{
    /// <summary>Test n's scene at the saved level; its scene script and its player.</summary>
    static (dynamic f, GameObject yo) Escenario(int n, int nivel)
    {
        // Tests 1 to 3 share one builder, test 6 has its own, and tests 4, 5 and 7 share another.
        // The scene script is returned as dynamic so the same calls work on each script type.
        if (n <= 3)
        {
            Prueba123Tests p = new Prueba123Tests();
            p.Prueba(n, nivel, true);
            return (p.f, p.jugador.gameObject);
        }
        if (n == 6)
        {
            Prueba6Tests r = new Prueba6Tests();
            r.Escenario(nivel);
            return (r.f, r.h.gameObject);
        }
        Prueba457Tests q = new Prueba457Tests();
        if (n == 7) q.Drogas();
        else q.Ciudad(n == 5, nivel, () => Prueba457Tests.Paso("puntoMedio12"));
        return (q.f, q.vehiculo);
    }

    [Fact]
    public void ALifeLostAfterAWaypointOrTheFirstGoalStartsAgainTowardTheNextPoint_ThePupilCanStillFinish()
    {
        for (int n = 1; n <= 6; n++)
        {
            (dynamic f, GameObject yo) = Escenario(n, n == 6 ? 0 : 1);
            string inicio = n == 6 ? "puntoInicio1" : "puntoInicio12";
            Vector3 salida = GameObject.Find(inicio).transform.position;
            Animation panel = GameObject.Find("baseMensajesIni").GetComponent<Animation>();
            f.basemensajesIni = panel.gameObject; // one start panel, as in the scene
            f.empiezaJuego();
            GameObject paso = GameObject.Find(n == 6 ? "#Destino1" : "puntoMedio12");
            yo.transform.position = paso.transform.position + new Vector3(n == 4 || n == 5 ? -2 : 0, -0.3f, 0);
            Host.Frame();
            // A small box 0.6 up and 0.6 ahead of the player, named as the obstacle the scene's
            // rules read: edificio in test 6, #tren elsewhere.
            GameObject golpe = Escena.Caja(n == 6 ? "edificio" : "#tren", yo.transform.position + new Vector3(0, 0.6f, 0.6f), Vector3.one / 2);
            Host.Frame();
            yo.GetComponent<Rigidbody>().velocity = Vector3.zero; // the hit stops it: no contact response here
            if (n == 6) Escena.Responde(false);
            Host.Run(3);
            // A lost life shows as vidas3 being gone, the start panel playing its entry animation,
            // and the player put back at the start point.
            Assert.True(GameObject.Find("vidas3") == null, "test " + n);
            Assert.Equal(("baseMensajesEntrada", salida), (panel.playing, yo.transform.position));
            if (n == 6) Assert.True(!paso.activeSelf && GameObject.Find("#Destino2") != null);
            else Assert.Equal(GameObject.Find("puntoFinal12").transform.position, GameObject.Find(n <= 3 ? "destino" : "#Destino").transform.position);

            // With the obstacle turned off, the second try can reach the next destination and end
            // the test with the congratulation text.
            golpe.SetActive(false);
            f.empiezaJuego();
            Host.Frame();
            Assert.True(g.jugando);
            yo.transform.position = GameObject.Find(n == 6 ? "#Destino2" : "#Destino").transform.position;
            Host.Frames(2);
            Assert.StartsWith("\n\nZorionak! Gainditu duzu proba!", (string)f.mensajeini.text);
        }
    }

    [Fact]
    public void TheVoiceButtonNarratesTheScenesTextsAndSilencesThemInTests1And3To7()
    {
        foreach (int n in new[] { 1, 3, 4, 5, 6, 7 })
        {
            dynamic f = Escenario(n, 0).f;
            // The first press turns narration on. Tests 1 to 6 then speak their help text, while
            // test 7 is played to its end and speaks its closing message.
            f.invierteVoz();
            Assert.Equal("aotsa: bai", (string)f.tvoz.text);
            if (n < 7) f.verAyuda();
            else
            {
                f.empiezaJuego();
                Prueba457Tests.Hasta(() => !g.jugando);
            }
            Assert.Equal(n < 7 ? (string)f.textoayuda.text : (string)f.mensajeini.text, WindowsVoice.theVoice.speaking);
            // The second press turns narration off and stops the voice, leaving
            // WindowsVoice.speaking null.
            f.invierteVoz();
            Assert.Equal(("aotsa: ez", null), ((string)f.tvoz.text, WindowsVoice.theVoice.speaking));
        }
    }
}
