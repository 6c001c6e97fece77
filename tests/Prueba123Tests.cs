// Tests 1-3 (pedestrian, bicycle, scooter), each scene's own scripts on the
// engine stand-in, built from the named objects they look up or are wired to, played frame by frame;
// then the rules of the three riders' controllers by code, and the life, timer, help and quality paths.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the three city test scenes frame by frame and checks their messages, stars, lives, saved
/// levels, fault codes and the scene each button loads. Each test first calls Prueba to build
/// markers, grounds and a rider, with or without the scene's controller. The helpers then act on
/// the rider Prueba built: Rueda rides it forward, Sobre places it on a ground, and Pasa and Choca
/// set the play globals and return g.mensajeError. The helpers share f, jugador, destino and cajas,
/// plus the global g fields, so Prueba must run before any of them.
/// </summary>
public class Prueba123Tests
{
    /// <summary>
    /// Being dynamic, one set of assertions reaches the members of whichever controller was built;
    /// a wrong member name fails only when that line runs.
    /// </summary>
    internal dynamic f;             // funcionesCiudadPrueba1, 2 or 3: the same members
    internal MonoBehaviour jugador; // peatonController, ciclistaController or patineteController
    internal GameObject destino;    // what the arrow over the rider points at
    /// <summary>
    /// Counts the off-route grounds Sobre has made, so each new one lies 20 further along -x: the
    /// third new name lands at x -60. Prueba does not reset it, so within one test the positions
    /// keep growing.
    /// </summary>
    int cajas;

    /// <summary>
    /// Both are looked up on each use, so they follow whichever rider Prueba built last.
    /// </summary>
    Rigidbody Rb => jugador.GetComponent<Rigidbody>();
    Collider Propio => jugador.GetComponent<Collider>();

    const string Mision0 = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\n\nZure gainean";
    const string Zorionak = "\n\nZorionak! Gainditu duzu proba!";

    /// <summary>Test n's scene at the saved level: the markers (starts at the origin, waypoint
    /// triggers at z 10 and 20, ends at z 30 where the #Destino trigger is), the ground boxes named
    /// in <paramref name="suelos"/> along z, ten long each, and the rider (bicycle and scooter with a
    /// frame box as a child). With <paramref name="escena"/> the
    /// scene's controller too and a first frame; without it only the rider plays, as after the start button.</summary>
    internal void Prueba(int n, int nivel, bool escena, params string[] suelos)
    {
        Escena.Nueva("ejercicio" + n, nivel);
        Escena.Marcas(Escena.Ciudad);
        foreach (string m in Escena.Ciudad)
        {
            GameObject marca = GameObject.Find(m);
            if (m.StartsWith("puntoInicio")) marca.transform.position = new Vector3(0, 0.2f, 0);
            if (m.StartsWith("puntoFinal")) marca.transform.position = new Vector3(0, 0.5f, 30);
            if (m.StartsWith("puntoMedio"))
            {
                // A waypoint name ending in B sits at z 20 and any other at z 10, so in test 3
                // puntoMedio13A is met before puntoMedio13B.
                marca.transform.position = new Vector3(0, 0.5f, m.EndsWith("B") ? 20 : 10);
                marca.AddComponent<BoxCollider>().isTrigger = true;
            }
            // Stars start at alpha 0.5, so Brillo reading 1 after the first frame shows the scene
            // lit that star. At level 0 only estrella1 stays at 0.5, at level 1 estrella1 reads 1,
            // and at level 3 all three read 1.
            if (m.StartsWith("estrella")) marca.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
        // The trigger matches puntoFinal's position, so riding to the final marker enters it; it
        // is 4 wide so small sideways drift still touches it.
        Escena.Caja("#Destino", new Vector3(0, 0.5f, 30), new Vector3(4, 1, 1), true);
        destino = new GameObject("destino");
        // Ground i is centred at z 10·i and spans 10, so with four names suelos[2] covers z 15 to
        // 25, past the z-10 waypoint.
        for (int i = 0; i < suelos.Length; i++) Escena.Caja(suelos[i], new Vector3(0, -0.5f, 10 * i), new Vector3(10, 1, 10));
        if (n == 1) jugador = Escena.Jugador<peatonController>("peaton", s => { s.destino = destino; s.fuerzaEmpuje = 5; });
        else
        {
            jugador = n == 2 ? Escena.Jugador<ciclistaController>("bicicleta", s => { s.destino = destino; s.radar = s.transform; })
                : Escena.Jugador<patineteController>("patinete", s => { s.destino = destino; s.radar = s.transform; });
            // Choca puts its boxes 0.6 up and 0.6 ahead of the rider, in the area of this frame
            // box.
            GameObject cuadro = Escena.Caja("cuadro", Vector3.zero, Vector3.one / 2);
            cuadro.transform.parent = jugador.transform;
            cuadro.transform.localPosition = new Vector3(0, 0.6f, 0.75f);
        }
        GameObject go = jugador.gameObject;
        // Without the scene controller, all three saved-level globals take nivel and the rider
        // goes to z -40, clear of the route's grounds and markers.
        if (!escena)
        {
            g.ejercicio1 = g.ejercicio2 = g.ejercicio3 = nivel;
            go.transform.position = new Vector3(0, 0.2f, -40);
            g.jugando = true;
            return;
        }
        // The lambda fills the controller's target and rider fields before its first frame runs.
        if (n == 1) f = Escena.Guion<funcionesCiudadPrueba1>("controlador", s => (s.destino, s.peaton) = (destino, go));
        if (n == 2) f = Escena.Guion<funcionesCiudadPrueba2>("controlador", s => (s.destino, s.bicicleta) = (destino, go));
        if (n == 3) f = Escena.Guion<funcionesCiudadPrueba3>("controlador", s => (s.destino, s.patinete) = (destino, go));
        // The tests read the opening message, points and stars straight after this frame.
        Host.Frame();
    }

    /// <summary>The rider pedals (Vertical held) while the wheels, the engine's part, keep it at
    /// 2 m/s ahead, until play stops or the time is up.</summary>
    void Rueda(float segundos)
    {
        Input.SetAxis("Vertical", 1);
        // Fifty frames per second of input, so Rueda(12) runs at most 600 frames. The loop ends
        // early once g.jugando falls, as on a fault question or on arrival.
        for (int i = 0; i < segundos * 50 && g.jugando; i++)
        {
            // Set again every frame, so whatever the scene did to the body in the previous frame
            // does not carry over.
            Rb.velocity = jugador.transform.forward * 2;
            Host.Frame();
        }
        // Input and speed are cleared and one more frame is run, so the controller sees the rider
        // at rest before the test checks it.
        Input.SetAxis("Vertical", 0);
        Rb.velocity = Vector3.zero;
        Host.Frame();
    }

    /// <summary>Puts the rider on a ground of that name, made away from the route at the first call.</summary>
    void Sobre(string suelo)
    {
        // With ??, a ground of that name already present is reused, including the route grounds
        // Prueba made. Only an unknown name makes a new box, at z -50, away from the route.
        GameObject caja = GameObject.Find(suelo) ?? Escena.Caja(suelo, new Vector3(-20 * ++cajas, -0.5f, -50), new Vector3(10, 1, 10));
        // The box centre is at y -0.5 and it is 1 high, so +0.7 puts the rider 0.2 above its top,
        // the same height as puntoInicio.
        jugador.transform.position = caja.transform.position + new Vector3(0, 0.7f, 0);
    }

    /// <summary>In play past the grace time, a frame on each ground in turn; the fault code.</summary>
    int Pasa(params string[] suelos)
    {
        // The code and question flag are cleared first, so the result comes only from these
        // frames. margenerror goes back to 5 on each call, so an earlier test value does not carry
        // in.
        g.mensajeError = g.hayPregunta = 0;
        g.jugando = true;
        g.margenerror = 5;
        // One frame per ground, so a sequence such as acera then cebraRojo is seen as a step from
        // one ground to the next. A clean pass returns 0.
        foreach (string suelo in suelos) { Sobre(suelo); Host.Frame(); }
        return g.mensajeError;
    }

    /// <summary>In play on that ground, an object of that name comes to touch the rider's front; the code.</summary>
    int Choca(string nombre, string suelo, bool trigger = false)
    {
        // Pasa's own frame may already raise a fault or stop play, so both are cleared again
        // before the contact.
        Pasa(suelo);
        g.mensajeError = g.hayPregunta = 0;
        g.jugando = true;
        // The trigger argument chooses between a trigger entry and a solid contact, e.g. #Vias and
        // #Destino are triggers.
        GameObject caja = Escena.Caja(nombre, jugador.transform.position + new Vector3(0, 0.6f, 0.6f), Vector3.one / 2, trigger);
        Host.Frame();
        // GameObject.Find skips inactive objects, so a later call with the same name makes a fresh
        // box instead of finding this one.
        caja.SetActive(false);
        return g.mensajeError;
    }

    /// <summary>
    /// Returns 0.5 while the star keeps the alpha Prueba gave it.
    /// </summary>
    static float Brillo(string estrella) { return GameObject.Find(estrella).GetComponent<Image>().color.a; }

    [Fact]
    public void PedestrianWalksIntoTheRoadLosesALifeThenReachesTheHospital()
    {
        // An asphalt box at x 10 lies beside the first pavement box, whose span is x -5 to 5, so
        // turning right and walking leads onto road.
        Prueba(1, 0, true, "acera", "acera", "acera", "acera");
        Escena.Caja("asfalto", new Vector3(10, -0.5f, 0), new Vector3(10, 1, 10));
        Assert.StartsWith(Mision0, (string)f.mensajeini.text);
        Assert.Equal(("300", 0.5f), ((string)f.textpuntos.text, Brillo("estrella1")));
        f.empiezaJuego();
        Assert.Equal(("baseMensajesSalida", true), (GameObject.Find("baseMensajesIni").GetComponent<Animation>().playing, (bool)f.bmenu.activeSelf));

        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 0.05f);
        // A 0.05 forward input starts the run animation but leaves the position unchanged, so
        // after 69 frames the rider has turned about 89.7° in place.
        Host.Frames(69);
        Assert.Equal(89.7f, jugador.transform.eulerAngles.y, 1);
        Assert.Equal(new Vector3(0, 0.2f, 0), jugador.transform.position);
        Assert.Equal("correr", jugador.GetComponent<Animator>().playing);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 1);
        // Walking along +x stops at the edge between pavement and asphalt, x 5 to 5.2, with the
        // question raised.
        Host.Run(1.5f);
        Input.SetAxis("Vertical", 0);
        Assert.Equal("HUTSEGITEA: Ez duzu kalea oinezkoen pasabidetik gurutzatu.\n\nAukeratu erantzun zuzena jarraitzeko.", f.mensajepre.text);
        Assert.InRange(jugador.transform.position.x, 5, 5.2f);
        // The shown question must be one of the first 23 entries. Its answer lines are split on
        // newlines, and line correcta-1 carries the label a, b or c with respuestas1's text; e.g.
        // correcta 2 gives "b) " plus that text.
        int pregunta = Array.IndexOf(g.preguntas, (string)f.canvaspregunta.text);
        Assert.InRange(pregunta, 0, 22);
        string[] respuestas = ((string)f.canvasrespuestas.text).Split('\n');
        Assert.Equal("abc"[g.correcta - 1] + ") " + g.respuestas1[pregunta], respuestas[g.correcta - 1]);
        Assert.True(f.botonA.activeSelf && !f.bmenu.activeSelf);

        Escena.Responde(false);
        Host.Frame();
        Assert.Equal("Erantzun okerra", f.canvasrespuestas.text);
        Assert.False(f.botonA.activeSelf);
        // After the wrong-answer message, 2.5 s later one life is gone (3 to 2), the vidas3 icon
        // is removed, the opening message returns, and the rider is back at the start facing 0°.
        Host.Run(2.5f);
        Assert.Equal(2, g.vidasnivel1);
        Assert.True(GameObject.Find("vidas3") == null && GameObject.Find("vidas2") != null);
        Assert.StartsWith(Mision0, (string)f.mensajeini.text);
        Assert.Equal((new Vector3(0, 0.2f, 0), 0f), (jugador.transform.position, jugador.transform.eulerAngles.y));

        f.empiezaJuego();
        Input.SetAxis("Vertical", 1);
        // Walking straight along the pavement for 6.5 s reaches the #Destino trigger at z 30.
        Host.Run(6.5f);
        Input.SetAxis("Vertical", 0);
        Assert.Equal(Zorionak + "\n\nMaila berria erabilgarri.", f.mensajeini.text);
        // Finishing at level 0 saves level 1 for this test, stops play and sets the idle
        // animation.
        Assert.Equal((1, false, "reposo"), (PlayerPrefs.GetInt("Aneejercicio1"), g.jugando, jugador.GetComponent<Animator>().playing));
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    [Fact]
    public void BicycleSpeaksWhenAskedPassesTheWaypointAnswersAndArrives()
    {
        // The third ground is pavement, z 15 to 25, which the bicycle is not allowed on.
        Prueba(2, 1, true, "carrilbici", "carrilbici", "acera", "carrilbici");
        WindowsVoice voz = WindowsVoice.theVoice;
        Assert.Contains("erosi opari bat", (string)f.mensajeini.text);
        Assert.Equal((1f, 0.5f), (Brillo("estrella1"), Brillo("estrella2")));
        Assert.Equal("aotsa: ez", f.tvoz.text);
        Assert.Null(voz.speaking);
        // Voice starts off. When it is on, opening help speaks its text and closing help clears
        // the speech.
        f.invierteVoz();
        Assert.Equal("aotsa: bai", f.tvoz.text);
        f.verAyuda();
        Assert.StartsWith("<b>BIZIKLETAK:</b>", voz.speaking);
        Assert.Equal(f.textoayuda.text, voz.speaking);
        Assert.True(f.bocadilloayuda.activeSelf);
        f.verNoAyuda();
        Assert.Null(voz.speaking);
        Assert.False(f.bocadilloayuda.activeSelf);

        f.empiezaJuego();
        // The box sits at the rider's front, so the first frames count a train hit: lives go 3 to
        // 2, and with voice on the opening message is spoken again.
        Escena.Caja("#tren", new Vector3(0, 0.8f, 0.6f), Vector3.one / 2);
        Host.Run(1);
        Assert.Equal(2, g.vidasnivel2);
        Assert.StartsWith("Trenak harrapatu zaitu", (string)f.mensajeini.text);
        Assert.StartsWith("Ospitalean dagoen zure laguna bisitatu nahi duzu.", voz.speaking);
        Assert.Contains("erosi opari bat", voz.speaking);
        GameObject.Find("#tren").SetActive(false);

        f.empiezaJuego();
        // Riding passes the z-10 waypoint, which is removed and moves destino to z 30, then stops
        // at z 15 on the pavement with its question. The question text comes from the first 54
        // entries.
        Rueda(12);
        Assert.Equal(new Vector3(0, 0.5f, 30), destino.transform.position);
        Assert.True(GameObject.Find("puntoMedio12") == null);
        Assert.Equal("HUTSEGITEA: Espaloitik ezin da zirkulatu. \n\nAukeratu erantzun zuzena jarraitzeko.", f.mensajepre.text);
        Assert.Equal(f.mensajepre.text, voz.speaking);
        Assert.Contains((string)f.canvaspregunta.text, g.preguntas.Take(54));

        Escena.Responde(true);
        Host.Frame();
        Assert.Equal("Erantzun zuzena", f.canvasrespuestas.text);
        Assert.Same(f.sbien, f.iconopregunta.GetComponent<Image>().overrideSprite);
        // After a correct answer, play and the menu button return within 1.6 s. Rueda(8) then
        // covers the rest to z 30, and the saved level rises from 1 to 2.
        Host.Run(1.6f);
        Assert.True(g.jugando && f.bmenu.activeSelf);
        Rueda(8);
        Assert.Equal(Zorionak + "\n\nMaila berria erabilgarri.", f.mensajeini.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Aneejercicio2"));
        // Turning voice off also clears any speech in progress.
        f.invierteVoz();
        Assert.Equal("aotsa: ez", f.tvoz.text);
        Assert.Null(voz.speaking);
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    [Fact]
    public void ScooterOnTheFootpathAnswersPassesBothWaypointsAndArrivesAtTheTopLevel()
    {
        // At level 3, destino starts at the first waypoint, z 10, and the third ground Terreno1
        // spans z 15 to 25.
        Prueba(3, 3, true, "asfalto", "asfalto", "Terreno1", "asfalto");
        Assert.Contains("erosi bi opari", (string)f.mensajeini.text);
        Assert.Equal(new[] { 1f, 1f, 1f }, new[] { "estrella1", "estrella2", "estrella3" }.Select(Brillo));
        Assert.Equal(new Vector3(0, 0.5f, 10), destino.transform.position);
        f.empiezaJuego();
        GameObject tren = Escena.Caja("#tren", new Vector3(0, 0.8f, 0.6f), Vector3.one / 2);
        Host.Run(1);
        Assert.Equal((2, false), (g.vidasnivel3, tren.activeSelf && GameObject.Find("vidas3") != null));
        tren.SetActive(false);
        Rb.drag = 0; // the hit's brake, which the wheels (the engine's part) would overcome
        f.empiezaJuego();
        // Both waypoints, at z 10 and z 20, are removed as the scooter passes, leaving destino at
        // z 30.
        Rueda(12);
        Assert.Equal(new Vector3(0, 0.5f, 30), destino.transform.position);
        Assert.True(GameObject.Find("puntoMedio13A") == null && GameObject.Find("puntoMedio13B") == null);
        Assert.Equal("HUTSEGITEA: Oinezkoentzako guneetatik ezin da zirkulatu. \nAukeratu erantzun zuzena jarraitzeko", f.mensajepre.text);
        Escena.Responde(true);
        Host.Run(1.6f);
        Rueda(6);
        // At the top level, finishing keeps the saved level at 3 and the message has no new-level
        // line.
        Assert.Equal(Zorionak, f.mensajeini.text);
        Assert.Equal(3, PlayerPrefs.GetInt("Aneejercicio3"));
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    [Fact]
    public void AnswerButtonsGiveTheirNumberTheSceneJudgesAndBackLeaves()
    {
        Prueba(3, 0, true, "asfalto");
        // A #Vias trigger strip across z 3, reached within Rueda(3) from the start.
        Escena.Caja("#Vias", new Vector3(0, 0.5f, 3), new Vector3(10, 1, 1), true);
        f.empiezaJuego();
        Rueda(3);
        Assert.Equal("HUTSEGITEA: Ez da inoiz trenbidetik zeharkatu behar.\nAukeratu erantzun zuzena jarraitzeko", f.mensajepre.text);
        // Each button's pulsaBoton writes its number to g.respondidoA, so after the loop the
        // answer given is 3.
        foreach ((string boton, int n) in new[] { ("bA", 1), ("bB", 2), ("bC", 3) })
        {
            GameObject.Find(boton).GetComponent<cursoresPreguntas>().pulsaBoton();
            Assert.Equal(n, g.respondidoA);
        }
        // One frame judges that answer against g.correcta, then clears respondidoA and hides
        // button C.
        Host.Frame();
        Assert.Equal(g.correcta == 3 ? "Erantzun zuzena" : "Erantzun okerra", f.canvasrespuestas.text);
        Assert.Equal((0, false), (g.respondidoA, (bool)f.botonC.activeSelf));
        Assert.Equal("12pruebas", Escena.Cargada(new GameObject("bvolver").AddComponent<cursoresPreguntas>().volverAMenu));
    }

    [Fact]
    public void PedestrianGroundRulesByCode()
    {
        Prueba(1, 0, false);
        // With margenerror at 0 and 3 s spent on pavement, stepping onto asphalt shows no code on
        // the first frame but code 11 within 0.5 s, with question, idle animation and drag 20.
        g.margenerror = 0;
        Sobre("acera");
        Host.Run(3);
        Sobre("asfalto");
        Host.Frame();
        Assert.Equal(0, g.mensajeError);
        Host.Run(0.5f);
        Assert.Equal((11, 1, "reposo", 20f), (g.mensajeError, g.hayPregunta, jugador.GetComponent<Animator>().playing, Rb.drag));
        Assert.Equal(12, Pasa("acera", "cebraRojo"));
        Assert.Equal(13, Pasa("cebraVerde", "cebraRojo"));
        Assert.Equal(0, Pasa("acera", "cebra", "acera"));
        Assert.Equal(15, Pasa("acera", "#aceraPnivel"));
        // Going from pavement onto the bike lane is not faulted at once. Code 32 appears between
        // 1.9 and 2.1 s later.
        Assert.Equal(0, Pasa("acera", "carrilbici"));
        Host.Run(1.9f);
        Assert.Equal(0, g.mensajeError);
        Host.Run(0.2f);
        Assert.Equal(32, g.mensajeError);
    }

    [Fact]
    public void PedestrianCollisionsAndTriggers()
    {
        Prueba(1, 2, false);
        Assert.Equal(0, Choca("#chico", "acera"));
        // A car raises 16 and stops play on pavement, while on the crossing (97) and grass (99)
        // play goes on.
        Assert.Equal((16, 1, false), (Choca("#Car", "acera"), g.hayPregunta, g.jugando));
        Assert.Equal((97, true), (Choca("#Car", "cebra"), g.jugando));
        Assert.Equal((99, true), (Choca("#Car", "hierba"), g.jugando));
        Animation tren = GameObject.Find("trenNaranja").GetComponent<Animation>();
        tren.Play();
        // The train contact also stops trenNaranja's animation.
        Assert.Equal((98, true), (Choca("#tren", "acera"), g.jugando));
        Assert.Null(tren.playing);
        Assert.Equal(17, Choca("#AUtoviaEntrada", "acera", true));
        Assert.Equal((14, false), (Choca("#Vias", "acera", true), g.jugando));
        // At level 2, puntoMedio12 leaves destino at the origin, puntoMedio13A sends it to the B
        // waypoint at z 20, and 13B sends it to the final marker at z 30.
        Choca("puntoMedio12", "acera", true);
        Assert.Equal(Vector3.zero, destino.transform.position);
        Choca("puntoMedio13A", "acera", true);
        Assert.Equal(new Vector3(0, 0.5f, 20), destino.transform.position);
        Choca("puntoMedio13B", "acera", true);
        Assert.Equal(new Vector3(0, 0.5f, 30), destino.transform.position);
        Assert.Equal(80, Choca("#Destino", "acera", true));
    }

    [Fact]
    public void BicycleGroundRulesByCode()
    {
        Prueba(2, 0, false);
        foreach ((int codigo, string[] suelos) in new[] {
            (15, new[] { "asfalto", "#aceraPnivel" }), (22, new[] { "asfalto", "cebraVerde" }), (23, new[] { "acera", "cebraAzul" }),
            (24, new[] { "acera", "cebraRojo" }), (24, new[] { "acera", "cebraVerde" }), (24, new[] { "acera", "cebra" }),
            (0, new[] { "asfalto", "cebraRojo", "cebra", "cebraLila" }), (25, new[] { "acera", "cebraLila" }),
            (26, new[] { "prohibidoOut", "prohibidoIn" }), (0, new[] { "asfalto", "prohibidoIn", "prohibidoOut", "asfalto", "zonaStop", "asfalto" }) })
        {
            Assert.Equal(codigo, Pasa(suelos));
            // Each fault row also raises a question, stops play, sets drag 10 and keeps the
            // rider's collider on.
            if (codigo > 0) Assert.Equal((1, false, 10f, true), (g.hayPregunta, g.jugando, Rb.drag, Propio.enabled));
        }
        Assert.Equal(0, Pasa("asfalto", "acera"));
        // Pavement is faulted only after a delay: nothing at 1.9 s, code 21 by 2.1 s.
        Host.Run(1.9f);
        Assert.Equal(0, g.mensajeError);
        Host.Run(0.2f);
        Assert.Equal(21, g.mensajeError);
        // The zonaStop pass returned 0 in the table with the body at rest. With 0.1 m/s along z
        // the same pass gives 27.
        Rb.velocity = new Vector3(0, 0, 0.1f);
        Assert.Equal(27, Pasa("asfalto", "zonaStop", "asfalto"));
    }

    [Fact]
    public void ScooterGroundRulesByCode()
    {
        Prueba(3, 0, false);
        foreach ((int codigo, string[] suelos) in new[] {
            (15, new[] { "asfalto", "#aceraPnivel" }), (22, new[] { "asfalto", "cebraVerde" }), (24, new[] { "asfalto", "cebraRojo" }),
            (24, new[] { "acera", "cebra" }), (23, new[] { "acera", "cebraAzul" }), (23, new[] { "carrilbici", "cebraAzul" }),
            (0, new[] { "asfalto", "cebra", "cebraAzul", "cebraLila" }), (25, new[] { "acera", "cebraLila" }),
            (26, new[] { "prohibidoOut", "prohibidoIn" }), (0, new[] { "asfalto", "zonaStop", "asfalto" }) })
            Assert.Equal(codigo, Pasa(suelos));
        // Pavement and Terreno1 are each faulted after the same 1.9 to 2.1 s delay, with codes 21
        // and 31, a question, play stopped and drag 10.
        foreach ((string suelo, int codigo) in new[] { ("acera", 21), ("Terreno1", 31) })
        {
            Assert.Equal(0, Pasa("asfalto", suelo));
            Host.Run(1.9f);
            Assert.Equal(0, g.mensajeError);
            Host.Run(0.2f);
            Assert.Equal((codigo, 1, false, 10f), (g.mensajeError, g.hayPregunta, g.jugando, Rb.drag));
        }
        Rb.velocity = new Vector3(0, 0, 0.1f);
        Assert.Equal(27, Pasa("asfalto", "zonaStop", "asfalto"));
    }

    [Fact]
    public void BicycleAndScooterHitAChildOnlyWhilePedallingAndTheirOtherCollisionsAndTriggers()
    {
        foreach (int n in new[] { 2, 3 })
        {
            Prueba(n, 1, false);
            Assert.Equal(0, Choca("#chico", "asfalto"));
            // While Vertical is held, pedaleando is set and the rider's own collider is off; only
            // then does a child contact give 18.
            Input.SetAxis("Vertical", 1);
            Pasa("asfalto");
            Assert.True(g.pedaleando && !Propio.enabled);
            Assert.Equal((18, 1, false), (Choca("#chico", "asfalto"), g.hayPregunta, g.jugando));
            Input.SetAxis("Vertical", 0);
            Pasa("asfalto");
            Assert.False(g.pedaleando);
            Assert.Equal((19, false), (Choca("#Car", "asfalto"), g.jugando));
            // The car hit plays the controller's atropello clip on the rider's AudioSource.
            Assert.Same(((dynamic)jugador).atropello, jugador.GetComponent<AudioSource>().lastOneShot);
            Assert.Equal((20, false), (Choca("#Apa", "asfalto"), g.jugando));
            Animation tren = GameObject.Find("trenNaranja").GetComponent<Animation>();
            tren.Play();
            Assert.Equal(98, Choca("#tren", "asfalto"));
            Assert.Null(tren.playing);
            Assert.Equal((17, false), (Choca("#AUtoviaEntrada", "asfalto", true), g.jugando));
            Assert.Equal((14, 1), (Choca("#Vias", "asfalto", true), g.hayPregunta));
            // At level 1, puntoMedio12 returns no code and sends destino straight to the final
            // marker at z 30.
            Assert.Equal(0, Choca("puntoMedio12", "asfalto", true));
            Assert.Equal(new Vector3(0, 0.5f, 30), destino.transform.position);
        }
        // puntoMedio13A leaves destino where puntoMedio12 put it.
        Assert.Equal(0, Choca("puntoMedio13A", "asfalto", true));
        Assert.Equal(new Vector3(0, 0.5f, 30), destino.transform.position);
    }

    [Fact]
    public void TimeUpATrainAndACarTakeThePedestriansThreeLivesAndTheStartButtonLeaves()
    {
        Prueba(1, 0, true, "cebra");
        f.empiezaJuego();
        // Lives stay at 3 through 300 s and drop to 2 by 307 s, with the time message shown and
        // the points text still 300.
        Host.Run(300);
        Assert.Equal(3, g.vidasnivel1);
        Host.Run(7);
        Assert.Equal(2, g.vidasnivel1);
        Assert.Equal(("Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.", "300"), ((string)f.mensajeini.text, (string)f.textpuntos.text));
        Assert.True(GameObject.Find("vidas3") == null);

        f.empiezaJuego();
        GameObject tren = Escena.Caja("#tren", new Vector3(0, 0.8f, 0.6f), Vector3.one / 2);
        // The train takes the second life, after which trenNaranja's animation reports an empty
        // name.
        Host.Run(1);
        Assert.Equal(1, g.vidasnivel1);
        Assert.StartsWith("Trenak harrapatu zaitu", (string)f.mensajeini.text);
        Assert.Equal("", GameObject.Find("trenNaranja").GetComponent<Animation>().playing);
        tren.SetActive(false);

        f.empiezaJuego();
        Escena.Caja("#Car", new Vector3(0, 0.8f, 0.6f), Vector3.one / 2);
        // A car takes the last life: vidas1 is gone, the controller plays its atropello clip and
        // the no-lives message appears, after which the start button leaves to 12pruebas.
        Host.Run(1);
        Assert.Equal(0, g.vidasnivel1);
        Assert.True(GameObject.Find("vidas1") == null);
        Assert.Equal("\n\nEz daukazu bizitza gehiagorik; \n\nkomeni zaizu gida didaktikoa berrikustea.", f.mensajeini.text);
        Assert.Same(f.atropello, f.GetComponent<AudioSource>().lastOneShot);
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    [Fact]
    public void HelpQualityAndBackInTheThreeScenes()
    {
        foreach ((int n, string ayuda) in new[] { (1, "<b>OINEZKOA:</b>"), (2, "<b>BIZIKLETAK:</b>"), (3, "<b>PATINETEAK ETA MPI") })
        {
            Prueba(n, 0, true);
            Assert.Equal("Irudiaren kalitatea: altua", f.tcalidad.text);
            f.verAyuda();
            Assert.StartsWith(ayuda, (string)f.textoayuda.text);
            Assert.True(f.bocadilloayuda.activeSelf);
            f.verNoAyuda();
            Assert.False(f.bocadilloayuda.activeSelf);
            // Quality toggles between -1 (level 0, far clip 200) and 1 (level 1, far clip 350),
            // and the low setting is saved under AnecalidadRender.
            f.cambioCalidad();
            Assert.Equal((-1, 0, 200f, "Irudiaren kalitatea: baxua"), (g.calidadRender, QualitySettings.GetQualityLevel(), (float)f.camaraprincipal.farClipPlane, (string)f.tcalidad.text));
            Assert.Equal(-1, PlayerPrefs.GetInt("AnecalidadRender"));
            f.cambioCalidad();
            Assert.Equal((1, 1, 350f, "Irudiaren kalitatea: altua"), (g.calidadRender, QualitySettings.GetQualityLevel(), (float)f.camaraprincipal.farClipPlane, (string)f.tcalidad.text));
            Assert.Equal("12pruebas", Escena.Cargada(() => f.volverAMenu()));
        }
    }
}
