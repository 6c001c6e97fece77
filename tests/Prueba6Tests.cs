// The helicopter (prueba6_helicoptero): funcionesCiudadPrueba6 and helicopteroController on the
// engine stand-in, in a scene of only the objects they look up or are wired to; then the scaffold.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Escenario sets f, h, rb, d1 and d2 for each test. The scaffold test builds its own objects
/// instead.
/// </summary>
public class Prueba6Tests
{
    internal funcionesCiudadPrueba6 f;
    internal helicopteroController h;
    Rigidbody rb;
    internal GameObject d1, d2;

    /// <summary>The scene at the saved level: puntoInicio1 faces +x with puntoFinal1..3 10, 20 and 30
    /// ahead and the hospital (#Destino2) at 40; the goals are tall trigger columns; stars unlit.</summary>
    internal void Escenario(int nivel = 0)
    {
        // The level is saved under ejercicio6, and it picks the mission text and the first goal.
        Escena.Nueva("ejercicio6", nivel);
        Escena.Marcas("puntoInicio1", "puntoFinal1", "puntoFinal2", "puntoFinal3", "estrella1", "estrella2", "estrella3",
            "vidas1", "vidas2", "vidas3", "baseMensajesIni", "baseMensajesPreg", "trenNaranja", "iconoPregunta");
        // Turned 90 about y, puntoInicio1 faces +x, the heading the climbing test checks.
        GameObject.Find("puntoInicio1").transform.rotation = Quaternion.Euler(0, 90, 0);
        // The stars start half transparent. An alpha of 1 marks a star as lit, as at level 2.
        for (int i = 1; i <= 3; i++) GameObject.Find("estrella" + i).GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        // d1 is moved to the level's puntoFinal. d2 is the hospital, hidden at start.
        d1 = Escena.Caja("#Destino1", Vector3.zero, new Vector3(4, 60, 4), true);
        d2 = Escena.Caja("#Destino2", new Vector3(40, 0, 100), new Vector3(4, 60, 4), true);
        Text tmensaje = new GameObject("tmensaje").AddComponent<Text>();
        GameObject trail = new GameObject("trail");
        trail.AddComponent<Renderer>();
        // The helicopter and the scene script share one message Text, so either one can write the
        // goal text.
        h = Escena.Jugador<helicopteroController>("helicoptero", s => (s.destino1, s.destino2, s.trail, s.tmensaje) = (d1, d2, trail, tmensaje));
        // Mass 10 and drag 0.5 are set right after, and the climb and drift asserts depend on
        // them.
        rb = h.GetComponent<Rigidbody>();
        (rb.mass, rb.drag) = (10, 0.5f);
        f = Escena.Guion<funcionesCiudadPrueba6>("controlador", s => (s.auto, s.tmensaje) = (h.gameObject, tmensaje));
        // One frame sets up the initial texts, views and positions that the tests read.
        Host.Frame();
    }

    static Vector3 En(string marca) { return GameObject.Find(marca).transform.position; }

    [Fact]
    public void TheHelicopterRisesSwitchesViewsFliesToBothGoalsAndPasses()
    {
        Escenario();
        Assert.Equal(("Zoaz autobidera.", "0%", "300"), (f.tmensaje.text, h.textpotencia.text, f.textpuntos.text));
        Assert.StartsWith("\nIstripua gertatu da autobidean!", f.mensajeini.text);
        Assert.True(h.transform.position == En("puntoInicio1") && d1.transform.position == En("puntoFinal1"));
        // At start the inside camera is off, both outer cameras are on, the hospital is hidden and
        // the trail is transparent.
        Assert.Equal((false, true, true, false, 0f), (h.camarain.activeSelf, h.camaraout1.activeSelf, h.camaraout2.activeSelf, d2.activeSelf, h.trail.GetComponent<Renderer>().material.color.a));

        f.empiezaJuego();
        Input.SetKey(KeyCode.Space, true);
        // Holding Space for 1.5 s raises the power to 39% and lifts the helicopter above y 2.
        Host.Run(1.5f);
        Input.SetKey(KeyCode.Space, false);
        Assert.Equal("39%", h.textpotencia.text); // throttle 8.5 after 75 steps of 0.02
        Assert.True(h.transform.position.y > 2);
        // C switches to the inside view. It is still inside at 0.4 s and back on the second outer
        // camera by 0.6 s.
        Input.SetKey(KeyCode.C, true);
        Host.Frame();
        Assert.Equal((true, false, false, true), (h.camarain.activeSelf, h.camaraout1.activeSelf, h.carroceria.activeSelf, h.carroceriaInt.activeSelf));
        Host.Run(0.4f);
        Assert.True(h.camarain.activeSelf);
        Host.Run(0.2f);
        Assert.Equal((false, true, true), (h.camarain.activeSelf, h.camaraout2.activeSelf, h.carroceria.activeSelf));
        Input.SetKey(KeyCode.C, false);

        // One second of forward input reaches d1 (puntoFinal1, 10 ahead), which hides it and shows
        // the hospital.
        Input.SetAxis("Vertical", 1);
        Host.Run(1);
        Assert.Equal(("Zoaz ospitalera.", false, true), (f.tmensaje.text, d1.activeSelf, d2.activeSelf));
        // After 1.5 s more the hospital is reached: a pass, level 1 saved, play off, and drag and
        // angular drag back at 1.
        Host.Run(1.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("Aneejercicio6"));
        Assert.Equal("\n\nZorionak! Gainditu duzu proba!\n\nMaila berria erabilgarri.", f.mensajeini.text);
        Assert.Equal((false, 1f, 1f), (g.jugando, rb.drag, rb.angularDrag));
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    /// <summary>What the rotor and the trail turn in one frame, in degrees.</summary>
    (float, float) Giros()
    {
        float a = h.aspas.transform.localEulerAngles.z, e = h.trail.transform.localEulerAngles.y;
        Host.Frame();
        // Adding 540, taking mod 360 and subtracting 180 puts each change in -180..180. For
        // example, 350 to 4 gives (4-350+540)%360-180 = 14.
        return (MathF.Round((h.aspas.transform.localEulerAngles.z - a + 540) % 360 - 180), MathF.Round((h.trail.transform.localEulerAngles.y - e + 540) % 360 - 180, 2));
    }

    [Fact]
    public void ThrottleBetween8_5And14_LiftOnlyUnderTheCeiling_BackAndTurnOnlyAbove2()
    {
        Escenario();
        f.empiezaJuego();
        Input.SetAxis("Vertical", -1);
        Input.SetAxis("Horizontal", 1);
        Host.Run(1);
        // Without Space, back and turn input move nothing: the helicopter stays on puntoInicio1,
        // at rest and heading 90.
        Assert.Equal("23%", h.textpotencia.text);
        Assert.True(h.transform.position == En("puntoInicio1") && rb.velocity == Vector3.zero);
        Assert.Equal(90, h.transform.eulerAngles.y, 3);

        Input.SetKey(KeyCode.LeftShift, true);
        // In the frame with LeftShift held, the rotor turns 14 and the trail -1.17.
        Assert.Equal((14f, -1.17f), Giros());
        Input.SetKey(KeyCode.LeftShift, false);
        Input.SetAxis("Horizontal", 0);
        // Afterwards the power is 39%, the sound pitch 0.64 and the trail alpha 1/3.
        Assert.Equal(("39%", 0.64f, 1 / 3f), (h.textpotencia.text, h.GetComponent<AudioSource>().pitch, h.trail.GetComponent<Renderer>().material.color.a));
        for (int i = 0; i < 150; i++)
        {
            float y = h.transform.position.y, v = rb.velocity.y, atras = rb.velocity.x;
            Host.Frame();
            // Each frame, upward speed grows only below y 12, and backward speed along -x grows
            // only above y 2.
            Assert.Equal((y < 12, y > 2), (rb.velocity.y > v, rb.velocity.x < atras));
        }
        Assert.True(h.transform.position.y > 12 && h.transform.position.x < -1);
        Input.SetAxis("Horizontal", 1);
        // Turning above y 2 leans the hull to 345 and 350 and swings the heading from 90 into
        // 120..160.
        Host.Run(1.5f);
        Assert.Equal((345, 350), (MathF.Round(h.hull.transform.localEulerAngles.x), MathF.Round(h.hull.transform.localEulerAngles.z)));
        Assert.InRange(h.transform.eulerAngles.y, 120, 160);

        Input.SetKey(KeyCode.Space, true);
        // After 8 s of Space the power is capped at 100%, the pitch at 1.5, and the rotor turns 47
        // per frame.
        Host.Run(8);
        Assert.Equal(("100%", 1.5f), (h.textpotencia.text, h.GetComponent<AudioSource>().pitch));
        Assert.Equal(47f, Giros().Item1);
    }

    /// <summary>Drops the helicopter onto a box at <paramref name="vy"/>, then stops it there, as the
    /// ground would (the stand-in has no contact response).</summary>
    void Choca(GameObject suelo, float vy)
    {
        // 0.45 above the centre puts the body inside a box of height 1, whose top is at +0.5.
        rb.transform.position = suelo.transform.position + new Vector3(0, 0.45f, 0);
        rb.velocity = new Vector3(0, vy, 0);
        Host.Frame();
        // Zeroed after the frame so the helicopter stays where it hit.
        rb.velocity = Vector3.zero;
    }

    [Fact]
    public void HardHitGives29EvenOnTheHelipad_OtherHitsButTheHelipad28_NoneInTheFirst3_5s()
    {
        Escenario();
        GameObject helipuerto = Escena.Caja("Helipuerto", new Vector3(-20, -0.5f, 0), new Vector3(4, 1, 4));
        GameObject edificio = Escena.Caja("edificio", new Vector3(-40, -0.5f, 0), new Vector3(4, 1, 4));
        f.empiezaJuego();
        Host.Frame();
        // Falling onto the helipad at -20 still counts as a hard landing: a question comes up and
        // gravity is switched off.
        Choca(helipuerto, -20);
        Assert.Equal((2, false), (g.hayPregunta, rb.useGravity));
        Assert.Equal("HUTSEGITEA: Azkarregi jaitsi zara eta lurraren kontra jo duzu.\n\nAukeratu erantzun zuzena jarraitzeko.", f.mensajepre.text);
        Assert.Contains(f.canvaspregunta.text, g.preguntas);
        Escena.Responde(true);
        // 4.4 s after the right answer, play and gravity are back.
        Host.Run(4.4f);
        Assert.Equal((true, true, "Erantzun zuzena"), (rb.useGravity, g.jugando, f.canvasrespuestas.text));

        Choca(edificio, -5); // 2.9 s after play resumed
        Assert.Equal((0, true), (g.mensajeError, g.jugando));
        // 0.7 s more makes 3.6 s after resuming. The helipad at -5 is still no fault, but the
        // building now is.
        Host.Run(0.7f);
        Choca(helipuerto, -5);
        Assert.Equal((0, true), (g.mensajeError, g.jugando));
        Choca(edificio, -5);
        Assert.Equal((2, false, "HUTSEGITEA: Istripua izan duzu.\n\nAukeratu erantzun zuzena jarraitzeko."), (g.hayPregunta, rb.useGravity, f.mensajepre.text));
        // A wrong answer costs a life and vidas3, and puts the helicopter back at its start with
        // the start text.
        Escena.Responde(false);
        Host.Run(3);
        Assert.Equal(("Erantzun okerra", 2, true), (f.canvasrespuestas.text, g.vidasnivel6, GameObject.Find("vidas3") == null));
        Assert.True(h.transform.position == En("puntoInicio1") && f.mensajeini.text.StartsWith("\nIstripua"));
    }

    void Llega(GameObject destino)
    {
        // The helicopter is placed inside the goal's trigger column and two frames are played.
        h.transform.position = destino.transform.position;
        Host.Frames(2);
    }

    [Fact]
    public void LevelsPickMissionAndFirstGoal_TheHospitalCountsOnlyAfterIt_TheThirdWinOpensNoLevel()
    {
        // Level 1 sends it to puntoFinal2, and level 2 to puntoFinal3 with two stars lit.
        Escenario(1);
        Assert.Equal((" Zoaz zentral termikora.", En("puntoFinal2")), (f.tmensaje.text, d1.transform.position));
        Escenario(2);
        Assert.Equal(("Zoaz tren-geltokira.", En("puntoFinal3")), (f.tmensaje.text, d1.transform.position));
        Assert.Equal(new[] { 1f, 1f, 0.5f }, new[] { 1, 2, 3 }.Select(i => GameObject.Find("estrella" + i).GetComponent<Image>().color.a));

        f.empiezaJuego();
        // The hospital first is no progress: the goal is still the station.
        Llega(d2);
        Assert.Equal(("Zoaz tren-geltokira.", true), (f.tmensaje.text, g.jugando));
        // After d1 the hospital gives the pass. The third win saves 3, and the text has no
        // new-level line.
        Llega(d1);
        Assert.Equal(("Zoaz ospitalera.", true, 2), (f.tmensaje.text, g.jugando, PlayerPrefs.GetInt("Aneejercicio6")));
        Llega(d2);
        Assert.Equal((3, "\n\nZorionak! Gainditu duzu proba!"), (PlayerPrefs.GetInt("Aneejercicio6"), f.mensajeini.text));
    }

    [Fact]
    public void TheClockCostsALifeAt0_WithNoneLeftTheStartButtonLeaves()
    {
        Escenario();
        f.empiezaJuego();
        // The first tick comes 1.5 s in, showing 299.
        Host.Run(1.5f);
        Assert.Equal("299", f.textpuntos.text);
        Host.Run(310); // a tick every 51 frames: the fraction over a second is dropped
        // The time-out costs a life, removes vidas3 and plays the atropello sound, and the clock
        // goes back to 300.
        Assert.Equal(("Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.", "300", 2), (f.mensajeini.text, f.textpuntos.text, g.vidasnivel6));
        Assert.True(GameObject.Find("vidas3") == null && f.GetComponent<AudioSource>().lastOneShot == f.atropello);
        // Two more time-outs take the last two lives.
        for (int i = 0; i < 2; i++) { f.empiezaJuego(); Host.Run(310); }
        Assert.EndsWith("bizitza bat galdu duzu.\n\nEz daukazu bizitza gehiagorik", f.mensajeini.text);
        Assert.True(GameObject.Find("vidas1") == null);
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    [Fact]
    public void OnTheScaffoldTopTheMarkerGoesAndYOIsNoLongerKinematic()
    {
        // Reset with no Escenario: only the three objects below are built.
        Host.Reset();
        GameObject arriba = new GameObject("andamioArriba");
        arriba.transform.position = new Vector3(2, 5, 3);
        Rigidbody yo = new GameObject("YO").AddComponent<Rigidbody>();
        (yo.isKinematic, yo.transform.position) = (true, new Vector3(2, 4.9f, 3));
        new GameObject("andamio").AddComponent<subeAndamio>();
        Host.Frames(3);
        // YO, 0.1 below the top marker, is not on it yet, so both stay as they are.
        Assert.True(arriba != null && yo.isKinematic);
        // Moved onto the marker's position, YO makes the marker get destroyed (== null) and YO
        // stops being kinematic.
        yo.transform.position = arriba.transform.position;
        Host.Frame();
        Assert.True(arriba == null && !yo.isKinematic);
    }
}
