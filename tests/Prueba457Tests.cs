// Tests 4, 5 and 7 (car, bus, alcohol and drugs): each scene's own scripts on the
// engine stand-in, built from the named objects they look up or are wired to. The test plays the
// pupil (axes, C, the start and answer buttons) and the engine's wheels (the Rigidbody's velocity).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The fields below are null until Vehiculo, Ciudad or Drogas has run, so each test builds its
/// scene through one of them before it reads vehiculo, destino, rb or f.
/// </summary>
public class Prueba457Tests
{
    /// <summary>
    /// Set by Vehiculo or Drogas. En moves vehiculo from box to box, and the waypoint tests compare
    /// destino's position as the scripts move it on.
    /// </summary>
    internal GameObject vehiculo, destino;
    /// <summary>
    /// The tests move the vehicle by writing this velocity, and they read its drag to check what
    /// the rules scripts chose.
    /// </summary>
    Rigidbody rb;
    /// <summary>The scene's script (funcionesCiudadPrueba4, 5 or 7): the same field names in each.</summary>
    internal dynamic f;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test.
    /// </summary>
    public Prueba457Tests()
    {
        // g holds static state that all tests share, so the saved levels of tests 4 and 5 are
        // cleared here. The waypoint test raises them to 1 and 2 itself.
        g.ejercicio4 = g.ejercicio5 = 0;
        // With the invariant culture, floats format with a dot, which the "0.24 mg/l" reading
        // asserts rely on.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>Plays frames until it holds (at most 400 s of game time).</summary>
    internal static void Hasta(Func<bool> hecho) { for (int i = 0; i < 20000 && !hecho(); i++) Host.Frame(); }

    /// <summary>Plays frames with the wheels holding the vehicle at that speed along z until it holds.</summary>
    void Rueda(float vz, Func<bool> hecho) { Hasta(() => { rb.velocity = new Vector3(0, 0, vz); return hecho(); }); }

    /// <summary>
    /// GameObject.Find only finds active objects, so this turns false once a marker is destroyed or
    /// hidden. The lives tests use that to wait for a life icon to go.
    /// </summary>
    static bool Hay(string nombre) { return GameObject.Find(nombre) != null; }

    /// <summary>
    /// Takes a dynamic argument because f is dynamic. The cast reads the text property whatever its
    /// static type.
    /// </summary>
    static string Texto(dynamic text) { return (string)text.text; }

    /// <summary>A box of side 4 (a waypoint or rule area larger than the unit #Destino).</summary>
    static GameObject Caja(string nombre, float x, float y, float z, bool trigger = false)
    {
        // Callers pass a y of -0.5 for ground boxes under the vehicle's path and 0.5 for boxes hit
        // at body height.
        return Escena.Caja(nombre, new Vector3(x, y, z), new Vector3(4, 1, 4), trigger);
    }

    /// <summary>The markers of tests 1-5, the unit #Destino trigger and the car or the bus with its rules script.</summary>
    MonoBehaviour Vehiculo(bool bus, string ejercicio = null, int nivel = 0)
    {
        // With no exercise, as in the rule tests, only the vehicle and its rules script run, and
        // no scene script moves it.
        Escena.Nueva(ejercicio, nivel);
        Escena.Marcas(Escena.Ciudad);
        // #Destino starts at the origin. The scene scripts move it to their first goal: x 60 for
        // the car, x 30 for the bus at level 1.
        destino = Escena.Caja("#Destino", Vector3.zero, Vector3.one, true);
        // Whichever vehicle is built gets the same #Destino in its destino field, so the rules
        // script and the scene script share one goal.
        MonoBehaviour v = bus ? Escena.Jugador<BusController>("bus", s => s.destino = destino)
            : (MonoBehaviour)Escena.Jugador<CarController>("#Wolswagen", s => s.destino = destino);
        vehiculo = v.gameObject;
        rb = v.GetComponent<Rigidbody>();
        return v;
    }

    /// <summary>Test 4 (the car also with its wheels) or test 5 at a level, the scene script wired to
    /// the vehicle and #Destino, what <paramref name="mas"/> adds, then the first frame.</summary>
    internal MonoBehaviour Ciudad(bool bus, int nivel = 0, Action mas = null)
    {
        // The exercise key follows the vehicle: ejercicio5 for the bus and ejercicio4 for the car.
        // These are the PlayerPrefs keys the pass tests read as Aneejercicio4 and Aneejercicio5.
        MonoBehaviour v = Vehiculo(bus, bus ? "ejercicio5" : "ejercicio4", nivel);
        // Kept in the dynamic f, so the same field names work whichever scene script was built.
        if (bus) f = Escena.Guion<funcionesCiudadPrueba5>("controlador", s => { s.auto = vehiculo; s.destino = destino; });
        else
        {
            // Only the car gets SimpleCarController, whose wheels and torques the car test reads.
            // The bus has no wheel script here.
            Escena.Cablea(vehiculo.AddComponent<SimpleCarController>());
            f = Escena.Guion<funcionesCiudadPrueba4>("controlador", s => { s.auto = vehiculo; s.destino = destino; });
        }
        // mas runs after the scripts are wired but before the first frame, so that frame already
        // sees the objects it adds.
        mas?.Invoke();
        Host.Frame();
        return v;
    }

    /// <summary>A waypoint marker as a trigger larger than #Destino, so it is entered first.</summary>
    internal static void Paso(string punto)
    {
        // The marker must already exist: Find returns null otherwise, and AddComponent would then
        // throw.
        BoxCollider caja = GameObject.Find(punto).AddComponent<BoxCollider>();
        caja.size = new Vector3(4, 4, 4);
        // A trigger lets the vehicle pass through and get an enter event instead of a collision.
        caja.isTrigger = true;
    }

    /// <summary>
    /// The order is front driver, front passenger, rear driver, rear passenger, so in the asserted
    /// arrays steering shows only in the first two entries.
    /// </summary>
    static WheelCollider[] Ruedas(dynamic s) { return new WheelCollider[] { s.frontDriverW, s.frontPassengerW, s.rearDriverW, s.rearPassengerW }; }

    [Fact]
    public void CarDrivesByTheAxes_SwitchesViews_AnswersAFault_ReachesTheGoal_ShowsWhatIsNear()
    {
        // Filled in by the Ciudad callback, so these objects exist before the first frame.
        GameObject[] coches = null, chicos = null;
        Transform camara = null;
        CarController car = (CarController)Ciudad(false, 0, () =>
        {
            // The names use 1-based suffixes, so index 0 is carroceria1 and #chico1.
            coches = Enumerable.Range(1, 45).Select(i => new GameObject("carroceria" + i)).ToArray();
            chicos = Enumerable.Range(1, 33).Select(i => new GameObject("#chico" + i)).ToArray();
            // The car starts at z 100. carroceria1 at z 190 is 90 away (within 100) and #chico1 at
            // 150 is 50 away (within 60). The rest, at 300 and 180, are 200 and 80 away, so they
            // stay hidden.
            foreach (GameObject c in chicos) { c.AddComponent<Animator>(); c.transform.position = new Vector3(0, 0, 180); }
            foreach (GameObject c in coches) c.transform.position = new Vector3(0, 0, 300);
            coches[0].transform.position = new Vector3(0, 0, 190);
            chicos[0].transform.position = new Vector3(0, 0, 150);
            // distanciasObjetos shows or hides these bodies and children by their distance from
            // the car. The first-frame asserts read its result.
            new GameObject("distancias").AddComponent<distanciasObjetos>();
            // The follow camera keeps the offset (0,2,-5) from the car. The end of the test checks
            // that it gets there and looks at the car.
            camara = Escena.Guion<CamaraCoche>("camara", s => { s.objectToFollow = vehiculo.transform; s.offset = new Vector3(0, 2, -5); }).transform;
            // At x 15 this box lies on the car's path along +x from (0,0,100), so driving at 10
            // along x hits it.
            Escena.Caja("#Car", new Vector3(15, 0.5f, 100), Vector3.one);
        });
        // The scene script has moved the car to its start and #Destino from the origin to x 60.
        Assert.Equal(new Vector3(0, 0, 100), vehiculo.transform.position);
        Assert.Equal(new Vector3(60, 0, 100), destino.transform.position);
        Assert.StartsWith("Autoa gidatzen duzu.\nJaso lagun bat.", Texto(f.mensajeini));
        // At level 0 the waypoint markers of levels 1 and 2 are gone.
        Assert.False(Hay("puntoInicio12") || Hay("puntoMedio13A"));
        Assert.Equal((true, true, false), (car.camaraout.enabled, car.carroceria.activeSelf, car.camarainterior.activeSelf));
        // Within 100 of the car the first car body shows, within 60 the first child shows and walks.
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 45).Where(i => coches[i].activeSelf));
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 33).Where(i => chicos[i].activeSelf));
        Assert.Equal("caminar", chicos[0].GetComponent<Animator>().playing);

        // Input only reaches the wheel script once empiezaJuego has started the game.
        f.empiezaJuego();
        SimpleCarController ruedas = vehiculo.GetComponent<SimpleCarController>();
        Input.SetAxis("Vertical", 0.5f);
        Input.SetAxis("Horizontal", -1);
        Input.SetKey(KeyCode.C, true);
        Host.Frame();
        // Vertical 0.5 gives 100 torque on each of the four wheels, half of 200. Horizontal -1
        // gives -30 steer, on the front pair only.
        Assert.Equal(new[] { 100f, 100f, 100f, 100f }, Ruedas(ruedas).Select(w => w.motorTorque));
        Assert.Equal(new[] { -30f, -30f, 0f, 0f }, Ruedas(ruedas).Select(w => w.steerAngle));
        Assert.Equal((false, false, true), (car.camaraout.enabled, car.carroceria.activeSelf, car.camarainterior.activeSelf));
        // C is released for one frame and pressed again to make a second press, which flips the
        // view back outside.
        Input.SetKey(KeyCode.C, false);
        Host.Frame();
        Input.SetKey(KeyCode.C, true);
        Host.Frame();
        Assert.Equal((true, true, false), (car.camaraout.enabled, car.carroceria.activeSelf, car.camarainterior.activeSelf));

        // Moving at 10 along x carries the car from x 0 into the #Car box at x 15, a fault that
        // brings up a question (hayPregunta 2).
        rb.velocity = new Vector3(10, 0, 0);
        Hasta(() => g.hayPregunta == 2);
        Assert.StartsWith("HUTSEGITEA: Beste auto bat jo duzu.", Texto(f.mensajepre));
        // The question shown comes from the shared list in g.preguntas.
        Assert.Contains(Texto(f.canvaspregunta), g.preguntas);
        // A right answer resumes play 1.6 s later with all 3 lives, so the vidas3 icon stays.
        Escena.Responde(true);
        Host.Run(1.6f);
        Assert.Equal(("Erantzun zuzena", true, 3), (Texto(f.canvasrespuestas), g.jugando, g.vidasnivel4));
        Assert.True(Hay("vidas3"));

        Host.Run(5);
        // At 20 along x the car goes on to #Destino at x 60, and reaching it ends play with a
        // pass.
        rb.velocity = new Vector3(20, 0, 0);
        Hasta(() => !g.jugando);
        Assert.Equal("\n\nZorionak! Gainditu duzu proba!\n\nMaila berria erabilgarri.", Texto(f.mensajeini));
        // Winning also hides the body and child that were shown nearby.
        Assert.False(coches[0].activeSelf || chicos[0].activeSelf);
        Host.Run(3);
        // After 3 s the camera sits within 0.01 of the offset and faces the car.
        Assert.True(Vector3.Distance(camara.position, vehiculo.transform.position + new Vector3(0, 2, -5)) < 0.01f);
        Assert.True(Vector3.Distance(camara.forward, (vehiculo.transform.position - camara.position).normalized) < 0.01f);
        // Once play has ended, the start button loads 12pruebas instead of starting again.
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
        Host.Reset();
        // The pass from level 0 leaves level 1 saved under Aneejercicio4.
        Assert.Equal(1, PlayerPrefs.GetInt("Aneejercicio4"));
    }

    [Fact]
    public void BusSwitchesItsViews_FollowsItsLevelsWaypoint_AndReachesTheGoal()
    {
        // Level 1, with puntoMedio12 turned into a trigger: #Destino starts at x 30, on the
        // waypoint's path, and is later moved on to x 70.
        BusController bus = (BusController)Ciudad(true, 1, () => Paso("puntoMedio12"));
        Assert.Equal(new Vector3(10, 0, 100), vehiculo.transform.position);
        Assert.Equal(new Vector3(30, 0, 100), destino.transform.position);
        Assert.StartsWith("Autobuseko gidaria zara.\nZure ibilbidean hartu bi bidaiari.", Texto(f.mensajeini));
        // The bus has a fourth view part, busfrontal, which turns on with the inside view.
        Assert.Equal((true, true, false, false), (bus.camaraout.enabled, bus.carroceria.activeSelf, bus.busfrontal.activeSelf, bus.camarainterior.activeSelf));

        f.empiezaJuego();
        Input.SetKey(KeyCode.C, true);
        Host.Frame();
        Assert.Equal((false, false, true, true), (bus.camaraout.enabled, bus.carroceria.activeSelf, bus.busfrontal.activeSelf, bus.camarainterior.activeSelf));

        // At 20 along x the bus enters the waypoint first. The waypoint is removed and #Destino
        // moves to x 70 while play goes on.
        rb.velocity = new Vector3(20, 0, 0);
        Hasta(() => !Hay("puntoMedio12"));
        Assert.Equal((new Vector3(70, 0, 100), true), (destino.transform.position, g.jugando));
        Hasta(() => !g.jugando);
        Assert.Equal("\n\nZorionak! Gainditu duzu proba!\n\nMaila berria erabilgarri.", Texto(f.mensajeini));
        Host.Reset();
        // A pass at level 1 saves level 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Aneejercicio5"));
    }

    /// <summary>Puts the vehicle 1.5 before the named box's centre, at <paramref name="v"/> along z,
    /// after clearing the last fault as the scene would; plays a frame and tells the code set.</summary>
    int En(string nombre, float v = 0, float dz = -1.5f)
    {
        (g.mensajeError, g.hayPregunta, g.jugando) = (0, 0, true);
        Vector3 p = GameObject.Find(nombre).transform.position;
        // A dz of -1.5 puts the vehicle inside a side-4 box (half-side 2) but outside #Destino's
        // half-side of 0.5. En("#Destino", 0, 0) puts it right on the goal.
        vehiculo.transform.position = new Vector3(p.x, 0, p.z + dz);
        rb.velocity = new Vector3(0, 0, v);
        // One frame lets the rules script react at the new spot. The code it set is returned, or 0
        // when no rule fired.
        Host.Frame();
        return g.mensajeError;
    }

    [Theory, InlineData(false), InlineData(true)]
    public void GroundRulesGiveTheirCodes_AndLeavingTheStopZoneIsAFaultUnlessTheVehicleStopped(bool bus)
    {
        // Vehiculo alone builds no scene script, so only the vehicle's rules script sets codes
        // here.
        Vehiculo(bus);
        string[] suelos = { "asfalto", "cebraVerde", "cebraRojo", "acera", "#aceraPnivel", "prohibidoOut", "prohibidoIn", "zonaStop" };
        // Eight ground boxes sit 10 apart along x, at y -0.5 under the vehicle: asfalto at x 0
        // through zonaStop at x 70.
        for (int i = 0; i < suelos.Length; i++) Caja(suelos[i], 10 * i, -0.5f, 0);
        Host.Frame();
        // With margenerror at 0 even the sidewalk sets no code. At 5 the rules below apply.
        g.margenerror = 0;
        Assert.Equal(0, En("acera"));
        g.margenerror = 5;
        // En only moves the vehicle, so each code also depends on the surface before it.
        // cebraVerde gives 22 after asfalto but 13 after cebraRojo, and prohibidoIn after
        // prohibidoOut gives 26.
        Assert.Equal(new[] { 0, 22, 0, 13, 21, 15, 0, 26 },
            new[] { "asfalto", "cebraVerde", "cebraRojo", "cebraVerde", "acera", "#aceraPnivel", "prohibidoOut", "prohibidoIn" }.Select(s => En(s)).ToArray());
        // After the last fault there is a question (hayPregunta 1), play is stopped and drag is
        // set to 10.
        Assert.Equal((1, false, 10f), (g.hayPregunta, g.jugando, rb.drag));
        // prohibidoIn from asphalt is no fault; a pass through the stop zone is, unless the vehicle stops in it.
        Assert.Equal(new[] { 0, 0, 0, 0, 27, 0, 0, 0, 0 }, new[] { ("asfalto", 0f), ("prohibidoIn", 0f), ("asfalto", 0f), ("zonaStop", 1f),
            ("asfalto", 0f), ("asfalto", 0f), ("zonaStop", 1f), ("zonaStop", 0f), ("asfalto", 0f) }.Select(p => En(p.Item1, p.Item2)).ToArray());
    }

    [Theory, InlineData(false), InlineData(true)]
    public void HitsGiveTheirCodes_WaypointsFollowTheLevel_TheMotorwaySetsThePower_TheGoalEndsPlay(bool bus)
    {
        MonoBehaviour v = Vehiculo(bus);
        string[] cajas = { "#Car 7", "#Aparcado", "#chico", "#tren", "#AutoviaAcelera", "#AutoviaEntrada" };
        // Six boxes sit 10 apart along x at z 20. Only #AutoviaAcelera and #AutoviaEntrada (i
        // above 3) are triggers; the rest are solid boxes to hit.
        for (int i = 0; i < cajas.Length; i++) Caja(cajas[i], 10 * i, 0.5f, 20, i > 3);
        // These markers come from Escena.Marcas in Vehiculo, and Paso makes them triggers of side
        // 4.
        foreach (string punto in new[] { "puntoMedio12", "puntoMedio13A", "puntoMedio13B" }) Paso(punto);
        Animation tren = GameObject.Find("trenNaranja").GetComponent<Animation>();
        // trenNaranja is one of those markers too. Its animation is playing so the train hit can
        // be shown to stop it.
        tren.Play();
        Host.Frame();
        g.margenerror = 0;
        Assert.Equal(0, En("#Car 7"));
        g.margenerror = 5;
        // #Aparcado gives 20 and #Car 7 gives 19. Both stop play with a question, as the next
        // assert checks.
        Assert.Equal(new[] { 20, 19 }, new[] { "#Aparcado", "#Car 7" }.Select(c => En(c)).ToArray());
        Assert.Equal((1, false, 10f), (g.hayPregunta, g.jugando, rb.drag));
        // The child gives 96 and the train 98, each with hayPregunta 9 while play goes on. The
        // train hit also stops the animation and plays the atropello sound.
        Assert.Equal((96, 9, true), (En("#chico"), g.hayPregunta, g.jugando));
        Assert.Equal((98, 9, true, false), (En("#tren"), g.hayPregunta, g.jugando, tren.isPlaying));
        Assert.Equal("atropello", v.GetComponent<AudioSource>().lastOneShot.name);
        // The motorway triggers set no code, only the power: 400 on the acceleration lane and 200
        // at the entrance.
        Assert.Equal((0, 400f), (En("#AutoviaAcelera"), g.caballosAuto));
        Assert.Equal((0, 200f), (En("#AutoviaEntrada"), g.caballosAuto));
        // The waypoints of levels 1 and 2 move #Destino on only at their level.
        Vector3 Punto(string nombre) { return GameObject.Find(nombre).transform.position; }
        // At level 0 puntoMedio12 leaves #Destino at the origin.
        En("puntoMedio12");
        Assert.Equal(Vector3.zero, destino.transform.position);
        // The level is raised on the field of whichever vehicle is in use.
        if (bus) g.ejercicio5 = 1; else g.ejercicio4 = 1;
        // puntoInicio11 is entered first, then puntoMedio12 moves #Destino on to puntoFinal12.
        En("puntoInicio11");
        En("puntoMedio12");
        Assert.Equal(Punto("puntoFinal12"), destino.transform.position);
        if (bus) g.ejercicio5 = 2; else g.ejercicio4 = 2;
        // At level 2, waypoint A leads on to B, and B leads on to puntoFinal13.
        En("puntoMedio13A");
        Assert.Equal(Punto("puntoMedio13B"), destino.transform.position);
        En("puntoMedio13B");
        Assert.Equal(Punto("puntoFinal13"), destino.transform.position);
        // Every waypoint reached has been removed.
        Assert.False(Hay("puntoMedio12") || Hay("puntoMedio13A") || Hay("puntoMedio13B"));
        // Sitting on #Destino gives code 80 and hayPregunta 9, ends play and sets drag to 10.
        Assert.Equal((80, 9, false, 10f), (En("#Destino", 0, 0), g.hayPregunta, g.jugando, rb.drag));
    }

    [Theory, InlineData(false), InlineData(true)]
    public void DragRule_IdleAnyInputBrakingPartwayFullReverse_AndKeptWhilePlayIsStopped(bool drogas)
    {
        Escena.Nueva();
        // Only the wheel script runs here, with no rules or scene script, so g.jugando is set by
        // hand.
        rb = (drogas ? Escena.Jugador<SimpleDrogasController>("auto") : (MonoBehaviour)Escena.Jugador<SimpleCarController>("auto")).GetComponent<Rigidbody>();
        g.jugando = true;
        float Drag(float h, float v)
        {
            // Each call sets both axes, plays one frame and returns the drag the script chose.
            Input.SetAxis("Horizontal", h);
            Input.SetAxis("Vertical", v);
            Host.Frame();
            return rb.drag;
        }
        // Idle gives 1, any steering or forward input gives 0.2, Vertical -0.5 gives 5, and full
        // reverse at -1 gives 0.2 again.
        Assert.Equal(new[] { 1f, 0.2f, 0.2f, 5f, 0.2f }, new[] { Drag(0, 0), Drag(1, 0), Drag(0, 0.5f), Drag(0, -0.5f), Drag(0, -1) });
        // With play stopped the script leaves drag alone, so the 10 set by hand stays.
        g.jugando = false;
        rb.drag = 10;
        Assert.Equal(10f, Drag(0, 0));
    }

    [Theory, InlineData(false), InlineData(true)]
    public void LivesGoByAWrongAnswer_TheTimeOut_AHitChild_ThenNoLivesLeftAndBackToTheMenu(bool bus)
    {
        // A sidewalk box centred at z 106 and a child box centred at x 8, both close to the start
        // at (0,0,100).
        Ciudad(bus, 0, () => { Caja("acera", 0, -0.5f, 106); Caja("#chico", 8, 0.5f, 100); });
        int Vidas() { return bus ? g.vidasnivel5 : g.vidasnivel4; }
        f.empiezaJuego();
        // Driving along +z reaches the sidewalk's near face at z 104.
        rb.velocity = new Vector3(0, 0, 10);
        Hasta(() => g.hayPregunta == 2);
        Assert.StartsWith("HUTSEGITEA: Espaloitik ezin da zirkulatu.", Texto(f.mensajepre));
        // A wrong answer costs a life, removes vidas3 and puts the vehicle back at (0,0,100).
        Escena.Responde(false);
        Hasta(() => !Hay("vidas3"));
        Assert.Equal(("Erantzun okerra", 2, new Vector3(0, 0, 100)), (Texto(f.canvasrespuestas), Vidas(), vehiculo.transform.position));
        Assert.StartsWith(bus ? "Autobuseko gidaria zara." : "Autoa gidatzen duzu.", Texto(f.mensajeini));

        // Standing still until the clock runs out costs a second life and resets the clock to 300.
        rb.velocity = Vector3.zero;
        f.empiezaJuego();
        Hasta(() => !Hay("vidas2"));
        Assert.Equal(("Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.", "300", 1), (Texto(f.mensajeini), Texto(f.textpuntos), Vidas()));

        f.empiezaJuego();
        (rb.drag, rb.velocity) = (0, new Vector3(10, 0, 0));
        // With drag 0 and speed 10 along x, the vehicle reaches the child box, whose near face is
        // at x 6. Losing the last life there ends play.
        Hasta(() => !Hay("vidas1"));
        Assert.Equal(("\n\nEz daukazu bizitza gehiagorik; \n\nkomeni zaizu gida didaktikoa berrikustea.", 0, false), (Texto(f.mensajeini), Vidas(), g.jugando));
        Assert.InRange(vehiculo.transform.position.x, 5.5f, 7);
        // With no lives left, the start button leaves for 12pruebas.
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    /// <summary>Test 7: its markers and five lives, #Destino, the car with its two scripts, the scene
    /// script with a clear blur image, what <paramref name="mas"/> adds, then the first frame.</summary>
    internal DrogasController Drogas(Action mas = null)
    {
        Escena.Nueva();
        // Test 7 has five life markers, where the other tests have three.
        Escena.Marcas("puntoInicio1", "baseMensajesIni", "vidas1", "vidas2", "vidas3", "vidas4", "vidas5");
        // #Destino sits at z 130, 30 ahead of the start. It begins hidden and shows only once
        // activacionDestino is reached.
        destino = Escena.Caja("#Destino", new Vector3(0, 0.5f, 130), Vector3.one, true);
        DrogasController d = Escena.Jugador<DrogasController>("auto", s => s.destino = destino);
        vehiculo = d.gameObject;
        rb = d.GetComponent<Rigidbody>();
        // Cablea wires the wheel script, whose wheels and steering wheel the drug test reads.
        Escena.Cablea(vehiculo.AddComponent<SimpleDrogasController>());
        f = Escena.Guion<funcionesCiudadPrueba7>("controlador", s =>
        {
            s.auto = vehiculo;
            s.borroso = new GameObject("borroso").AddComponent<Image>();
            // The blur image starts fully clear (alpha 0). The rising reading later raises its
            // alpha.
            s.borroso.color = new Color(1, 1, 1, 0);
        });
        mas?.Invoke();
        Host.Frame();
        return d;
    }

    [Fact]
    public void DrugRunShowsTheReadingSwaysNarrowsBlurs_TheGoalAppearsAndEndsWell_ThenLeaves()
    {
        // A trigger at z 115 that shows #Destino once the car enters it.
        Drogas(() => Caja("activacionDestino", 0, 0.5f, 115, true));
        SimpleDrogasController ruedas = vehiculo.GetComponent<SimpleDrogasController>();
        Assert.Equal((400f, false, new Vector3(0, 0, 100)), (g.caballosAuto, destino.activeSelf, vehiculo.transform.position));
        Assert.StartsWith("Trafiko-istripuen % 30 eta % 50 artean alkoholarekin", Texto(f.mensajeini));
        // Here the clock starts at 180.
        Assert.Equal(("180", "0,00 mg/l", false), (Texto(f.textpuntos), Texto(f.textalcohol), (bool)f.alcoholno.activeSelf));
        // cambioCalidad switches the render quality, here to low, and saves it as -1.
        f.cambioCalidad();
        Assert.Equal(("Irudiaren kalitatea: baxua", -1), (Texto(f.tcalidad), PlayerPrefs.GetInt("AnecalidadRender")));

        f.empiezaJuego();
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 0.5f);
        Host.Frame();
        Assert.Equal(("GOAZEN!", true), (Texto(f.tmensajeerror), g.jugando));
        // Full throttle gives 400 on each wheel. Horizontal 0.5 gives 15 on the front pair and
        // turns the steering wheel 30 about its local x.
        Assert.Equal(new[] { 400f, 400f, 400f, 400f }, Ruedas(ruedas).Select(w => w.motorTorque));
        Assert.Equal(new[] { 15f, 15f, 0f, 0f }, Ruedas(ruedas).Select(w => w.steerAngle));
        Assert.Equal(30f, ruedas.volante.transform.localEulerAngles.x, 3);

        // The reading rises each second; the warning shows past 0.25 mg/l.
        Hasta(() => Texto(f.textpuntos) == "168");
        Assert.Equal(("0.24 mg/l", false, ""), (Texto(f.textalcohol), (bool)f.alcoholno.activeSelf, Texto(f.tmensajeerror)));
        Hasta(() => Texto(f.textpuntos) == "167");
        Assert.Equal(("0.26 mg/l", true), (Texto(f.textalcohol), (bool)f.alcoholno.activeSelf));
        Camera camara = f.camaraprincipal;
        float borroso = f.borroso.color.a;
        Assert.NotEqual(Vector3.zero, camara.transform.localEulerAngles);
        Assert.InRange(borroso, 0.1f, 0.2f);
        // The field of view narrows as 60 - 20 × alpha; for example, alpha 0.15 gives 57.
        Assert.Equal(60 - 20 * borroso, camara.fieldOfView, 3);

        // At 10 along z the car passes the trigger's near face at z 113, which shows #Destino, and
        // then reaches the goal near z 130.
        rb.velocity = new Vector3(0, 0, 10);
        Hasta(() => destino.activeSelf);
        Assert.True(g.jugando);
        Hasta(() => !g.jugando);
        Assert.StartsWith("Zorionak! Gainditu duzu proba!\n\nAlkohola, drogak eta gidatzea ez datoz bat.", Texto(f.mensajeini));
        Assert.Equal("12pruebas", Escena.Cargada(() => f.empiezaJuego()));
    }

    [Fact]
    public void DrugRunPlayedAgainAfterAWinOrATimeOutStartsAfresh()
    {
        // Each code is put in g before the first frame. After 1.5 s play is on with five lives and
        // the clock down by one, so neither code carries into the new run.
        foreach (int dejado in new[] { 80, 92 })
        {
            Drogas(() => g.mensajeError = dejado); // as the last run's end left it
            f.empiezaJuego();
            Host.Run(1.5f);
            Assert.Equal((true, 5, "179"), (g.jugando, g.vidasnivel7, Texto(f.textpuntos)));
        }
    }

    /// <summary>
    /// The failure text that both end-of-run tests check.
    /// </summary>
    const string Osatu = "Ez duzu proba osatu.\n\nAlkohola, drogak eta gidatzea ez datoz bat.";

    [Fact]
    public void DrugRunFaultsOffTheRoadAndACarHitEachTakeALifeVidas5First_TheFifthEndsTheRun()
    {
        // Terreno1 and Terreno2 are ground boxes at z 107 and 111 under the path, and #Car is a
        // box to hit at z 150.
        Drogas(() => { Caja("Terreno1", 0, -0.5f, 107); Caja("Terreno2", 0, -0.5f, 111); Caja("#Car", 0, 0.5f, 150); });
        f.empiezaJuego();
        // Driving only starts after 4 s, beyond the 3.5 s margin.
        Host.Run(4);
        // Rueda resets the speed to 10 along z every frame. The first terrain costs vidas5, then
        // the car drives on into #Car beyond z 140.
        Rueda(10, () => !Hay("vidas5"));
        Assert.Equal(("Galtzadatik irten zara", 4, true), (Texto(f.tmensajeerror), g.vidasnivel7, Hay("vidas4")));
        Rueda(10, () => !Hay("vidas4"));
        Assert.Equal(("Beste auto bat jo duzu", 3, true), (Texto(f.tmensajeerror), g.vidasnivel7, vehiculo.transform.position.z > 140));
        // Standing off the road costs a life again each time the 3.5 s margin has passed.
        (vehiculo.transform.position, rb.velocity) = (new Vector3(0, 0, 111), Vector3.zero);
        // Parked on Terreno2 with no speed, a life goes each margin until vidas1 goes too. Play
        // then ends and the clock shows 0.
        Hasta(() => !Hay("vidas1"));
        Assert.Equal(("Galtzadatik irten zara", 0, false, "0"), (Texto(f.tmensajeerror), g.vidasnivel7, g.jugando, Texto(f.textpuntos)));
        Assert.StartsWith(Osatu, Texto(f.mensajeini));
    }

    [Fact]
    public void DrugRunEndsAtOnceOnATerrenoHit_AndWhenTimeIsUp()
    {
        // Here Terreno1 sits at y 0.5, a box to hit rather than ground.
        Drogas(() => Caja("Terreno1", 0, 0.5f, 110));
        f.empiezaJuego();
        Host.Run(4);
        rb.velocity = new Vector3(0, 0, 10);
        Hasta(() => !g.jugando);
        // The hit sets no lives left: the run ends with its five life icons still shown.
        Assert.Equal(("Istripua izan duzu", true), (Texto(f.tmensajeerror), Hay("vidas5")));
        Assert.StartsWith(Osatu, Texto(f.mensajeini));

        // A fresh run with no obstacles. Waiting out the clock ends it, again with all five icons
        // still shown.
        Drogas();
        f.empiezaJuego();
        Hasta(() => !g.jugando);
        Assert.Equal(("Bizitza bat galdu duzu", "0", true), (Texto(f.tmensajeerror), Texto(f.textpuntos), Hay("vidas5")));
        Assert.StartsWith(Osatu, Texto(f.mensajeini));
    }
}
