// The menus: each screen's own scripts on the engine stand-in, built from the named
// objects they look up or are wired to, with the buttons pressed as the player presses them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    Text tmensaje;
    Button bnext;
    iniciaPruebas pruebas;
    int musica;

    /// <summary>
    /// xUnit makes a new instance for each test. Prefs are emptied and saved, and g's static fields
    /// are set back by hand, because static fields keep their values from one test to the next.
    /// </summary>
    public MenuTests()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Host.Reset();
        g.nombreJugador = "Ane";
        g.nprueba = g.npantalla = g.ntotalpantallas = 0;
        g.ejercicio1 = g.ejercicio2 = g.ejercicio3 = g.ejercicio4 = g.ejercicio5 = g.ejercicio6 = 0;
    }

    static GameObject O(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Puts a component of type T on its own object, named so that the scripts' lookups by name
    /// find it.
    /// </summary>
    static T B<T>(string name) where T : Component, new() { return O(name).AddComponent<T>(); }

    /// <summary>Presses and tells what OpenURL was given (the stand-in prints it).</summary>
    static string Opened(Action press)
    {
        // Console.Out is swapped for a buffer while press runs and is restored in finally, even if
        // press throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { press(); }
        finally { Console.SetOut(console); }
        // Exactly one OpenURL line must be printed, or Single throws. The 8 characters of the
        // "OpenURL " prefix are cut off, and TrimEnd drops a trailing carriage return on Windows
        // line ends.
        return output.ToString().Split('\n').Single(l => l.StartsWith("OpenURL ")).Substring(8).TrimEnd();
    }

    [Fact]
    public void MainMenuShowsTheUserOpensPanelsScenesAndThePdf()
    {
        GameObject intro = O("panelintroduccion"), historia = O("panelhistoria"), menu = O("panelmenu");
        Text tmensaje = B<Text>("tmensaje");
        inicia_11menuIni inicia = B<inicia_11menuIni>("inicia");
        (inicia.panelintroduccion, inicia.panelhistoria, inicia.panelmenu, inicia.tmensaje) = (intro, historia, menu, tmensaje);
        // The menu starts hidden and g.pantalla at 1, so the first frame is the one that must show
        // the menu, hide the other panels and set g.pantalla back to 0.
        menu.SetActive(false);
        g.pantalla = 1;
        Host.Frame();
        Assert.True(menu.activeSelf);
        Assert.False(intro.activeSelf || historia.activeSelf);
        Assert.Equal("Erabiltzailea: Ane", tmensaje.text);
        Assert.Equal(0, g.pantalla);

        // Each button script gets the same three panels, as the scene wires them.
        opcionesMenuIni Boton(string name)
        {
            opcionesMenuIni b = B<opcionesMenuIni>(name);
            (b.panelintroduccion, b.panelhistoria, b.panelmenu) = (intro, historia, menu);
            return b;
        }
        // bopc3 loads no scene, so the active scene name stays empty and the menu stays shown.
        Assert.Equal("", Escena.Cargada(Boton("bopc3").pulsaBoton));
        Assert.True(menu.activeSelf);
        Boton("bopc1").pulsaBoton();
        Assert.Equal((false, true, 1), (menu.activeSelf, intro.activeSelf, g.pantalla));
        // The menu and g.pantalla are put back, so bopc7 starts from the main menu as bopc1 did.
        menu.SetActive(true);
        g.pantalla = 0;
        Boton("bopc7").pulsaBoton();
        Assert.Equal((false, true, 1), (menu.activeSelf, historia.activeSelf, g.pantalla));
        Assert.Equal(Application.dataPath + "/Datuak/EdukiDidaktikoak.pdf", Opened(Boton("bopc4").pulsaBoton));
        // Each pair is a button and the scene it loads. Escena.Cargada presses a new button and
        // runs one frame for the load.
        foreach ((string boton, string escena) in new[] { ("bopc2", "12pruebas"), ("bopc5", "18guia"), ("bopc6", "16propuestas"), ("bquit1", "99Creditos"), ("bquitA", "11menuIni") })
            Assert.Equal(escena, Escena.Cargada(Boton(boton).pulsaBoton));
    }

    static GameObject[] Nenes()
    {
        // Eleven characters, nene0 to nene10, under one NENES object.
        GameObject nenes = O("NENES");
        return Enumerable.Range(0, 11).Select(i => O("nene" + i, nenes)).ToArray();
    }

    /// <summary>
    /// Gives the indices of the nenes that are shown; an entry that compares equal to null counts
    /// as not shown.
    /// </summary>
    static int[] Shown(GameObject[] nenes) { return Enumerable.Range(0, 11).Where(i => nenes[i] != null && nenes[i].activeSelf).ToArray(); }

    [Fact]
    public void CharacterButtonShowsTheNextSavesItAndLaterOnlyItIsKept()
    {
        g.characterSelected = 3;
        GameObject[] nenes = Nenes();
        opcionNene boton = B<opcionNene>("bnene");
        Host.Frame();
        Assert.Equal(new[] { 3 }, Shown(nenes));
        boton.pulsaBoton();
        Assert.Equal(new[] { 4 }, Shown(nenes));

        // Host.Reset is a new start. The pressed character is read back from PlayerPrefs under
        // PlayerCaracter, with no pupil name in the key, and after two frames destruyeNenesMenu
        // has left only that nene shown.
        Host.Reset();
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerCaracter"));
        nenes = Nenes();
        B<destruyeNenesMenu>("destruye");
        Host.Frames(2);
        Assert.Equal(new[] { 4 }, Shown(nenes));
    }

    [Fact]
    public void CharacterAfter10WrapsTo0()
    {
        g.characterSelected = 10;
        GameObject[] nenes = Nenes();
        opcionNene boton = B<opcionNene>("bnene");
        Host.Frame();
        boton.pulsaBoton();
        Assert.Equal(new[] { 0 }, Shown(nenes));
        // The -1 default shows that the 0 was written, not missing.
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCaracter", -1));
    }

    [Fact]
    public void QualityButtonLowersTheQualityAndSavesItUnderThePupilForTheNextLogIn()
    {
        // Here g.calidadRender takes only 1 and -1, which map to quality levels 1 and 0 and to the
        // texts altua and baxua.
        g.calidadRender = 1;
        QualitySettings.SetQualityLevel(1, true);
        Text tcalidad = B<Text>("tcalidad");
        B<calidad>("bcalidad").cambioCalidad();
        Assert.Equal((-1, 0, "Irudiaren kalitatea = baxua"), (g.calidadRender, QualitySettings.GetQualityLevel(), tcalidad.text));
        // After Host.Reset the value is still found under Ane plus calidadRender, the key the
        // log-in reads back.
        Host.Reset();
        Assert.Equal(-1, PlayerPrefs.GetInt("AnecalidadRender"));
    }

    [Fact]
    public void QualityFlipsUpAndBackDown()
    {
        g.calidadRender = -1;
        QualitySettings.SetQualityLevel(0, false);
        Text tcalidad = B<Text>("tcalidad");
        calidad boton = B<calidad>("bcalidad");
        boton.cambioCalidad();
        Assert.Equal((1, 1, "Irudiaren kalitatea = altua"), (g.calidadRender, QualitySettings.GetQualityLevel(), tcalidad.text));
        Assert.Equal(1, PlayerPrefs.GetInt("AnecalidadRender"));
        boton.cambioCalidad();
        Assert.Equal((-1, 0), (g.calidadRender, QualitySettings.GetQualityLevel()));
    }

    menuOpcion1 Opcion(string name)
    {
        // Each option carries a child named Bocadillo, the bubble that its clicks show or hide.
        menuOpcion1 opcion = B<menuOpcion1>(name);
        O("Bocadillo", opcion.gameObject);
        return opcion;
    }

    /// <summary>
    /// Transform.Find looks among the direct children, inactive ones too, so a hidden bubble is
    /// still found.
    /// </summary>
    static bool Bocadillo(Component opcion) { return opcion.transform.Find("Bocadillo").gameObject.activeSelf; }

    [Fact]
    public void OneBubbleAtATimeWhicheverOptionsAreClicked()
    {
        O("bmasInfo");
        menuOpcion1 bopcion8 = Opcion("bopcion8"), bopcion3 = Opcion("bopcion3"), bopcion5 = Opcion("bopcion5");
        Host.Frame();
        bopcion3.OnMouseClick();
        bopcion5.OnMouseClick();
        Assert.Equal((false, true), (Bocadillo(bopcion3), Bocadillo(bopcion5)));
        // Clicking bopcion3 again shows its bubble and hides bopcion5's, while bopcion8, never
        // clicked, stays hidden.
        bopcion3.OnMouseClick();
        Assert.Equal((true, false, false), (Bocadillo(bopcion3), Bocadillo(bopcion5), Bocadillo(bopcion8)));
    }

    [Fact]
    public void OtherMenuScreensDoWhatTheirCodeSays()
    {
        // One texture serves as the hand cursor for both cursor scripts, so Assert.Same tells
        // whether it was set.
        Texture2D mano = new Texture2D();
        // panelMenu sits two levels down, under panelNegro under CANVAS; the other panels are
        // direct children of CANVAS.
        GameObject canvas = O("CANVAS"), menu = O("panelMenu", O("panelNegro", canvas)), intro = O("panelIntroduccion", canvas),
            seleccion = O("panelSeleccion", canvas), ocultacion = O("Ocultacion", canvas), bocadillo = O("Bocadillo", canvas);
        Text tmensaje = B<Text>("tmensaje");
        iniciaMenuIni inicia = B<iniciaMenuIni>("inicia");
        (inicia.panelintroduccion, inicia.panelmenu, inicia.panelseleccion) = (intro, menu, seleccion);
        // Before iniciaMenuSeleccion, which hides the bubble this one finds at its Start.
        cursoresPanelSeleccion opcion09 = B<cursoresPanelSeleccion>("opcion09");
        B<iniciaMenuSeleccion>("iniciaSeleccion");
        cursoresPanelMenu bopcion1 = B<cursoresPanelMenu>("bopcion1");
        bopcion1.cursorMano = mano;
        GameObject bmasInfo = O("bmasInfo");
        menuOpcion1 bopcion8 = Opcion("bopcion8"), bopcion9 = Opcion("bopcion9");
        GameObject ayudaGame = O("AyudaGame");
        B<inicioSala>("sala");
        // cambioCursor sits next to a Button because the hover result depends on whether that
        // button is interactable.
        cambioCursor cursor = B<Button>("bcursor").gameObject.AddComponent<cambioCursor>();
        cursor.cursorMano = mano;
        cierreAyudaEscena cierre = B<cierreAyudaEscena>("bcerrar");
        cierre.bocadilloAyuda = O("bocadilloAyuda");
        // Two frames let these scripts run their Start and their Update.
        g.pantalla = 1;
        Host.Frames(2);

        Assert.True(menu.activeSelf && seleccion.activeSelf);
        Assert.False(intro.activeSelf || ocultacion.activeSelf || bocadillo.activeSelf || bmasInfo.activeSelf || Bocadillo(bopcion8) || Bocadillo(bopcion9));
        Assert.Equal((0, "Jugador: Ane"), (g.pantalla, tmensaje.text));
        // After these frames AyudaGame compares equal to null, so one of the scripts has destroyed
        // it.
        Assert.True(ayudaGame == null);

        opcion09.pulsaBoton();
        Assert.True(bocadillo.activeSelf);
        bopcion8.OnMouseClick();
        bopcion9.OnMouseClick();
        // Only the last option clicked keeps its bubble, and after the two clicks bmasInfo is
        // shown as well.
        Assert.Equal((false, true, true), (Bocadillo(bopcion8), Bocadillo(bopcion9), bmasInfo.activeSelf));

        bopcion1.OnMouseEnter();
        Assert.Same(mano, Cursor.texture);
        // Pressing bopcion1 opens the introduction panel with g.pantalla 1 and puts the system
        // cursor back (null).
        bopcion1.pulsaBoton();
        Assert.Equal((false, false, true, 1), (menu.activeSelf, seleccion.activeSelf, intro.activeSelf, g.pantalla));
        Assert.Null(Cursor.texture);
        cursor.OnMouseEnter();
        Assert.Same(mano, Cursor.texture);
        cursor.OnMouseExit();
        // Once the button is no longer interactable, hovering leaves the system cursor.
        cursor.GetComponent<Button>().interactable = false;
        cursor.OnMouseEnter();
        Assert.Null(Cursor.texture);
        cierre.cerrar();
        Assert.False(cierre.bocadilloAyuda.activeSelf);
        // The object's name "3" is what pulsadoBotonPartida stores in g.botonSeleccionado.
        B<pulsadoBotonPartida>("3").miPulsacion();
        Assert.Equal(3, g.botonSeleccionado);

        // These guide PDFs open from a pdfs folder under dataPath, not from the Datuak folder that
        // the main menu uses.
        Assert.Equal(Application.dataPath + "/pdfs/Ikaslearen_gida.pdf", Opened(B<cursoresPanelMenu>("bopcion3").pulsaBoton));
        Assert.Equal(Application.dataPath + "/pdfs/Gelan_Lantzeko_Jolasak.pdf", Opened(B<cursoresPanelMenu>("bopcion4").pulsaBoton));
        Assert.Equal("Menu", Escena.Cargada(B<cursoresPanelMenu>("bopcion2").pulsaBoton));
        Assert.Equal("zcreditos", Escena.Cargada(B<cursoresPanelMenu>("bquit2").pulsaBoton));
        Assert.Equal("menuIni", Escena.Cargada(B<cursoresPanelSeleccion>("quit").pulsaBoton));
        Assert.Equal("12pruebas", Escena.Cargada(B<botonSalir>("bsalir").pulsaBoton));
        Assert.Equal("11menuIni", Escena.Cargada(B<botonVolverMenu>("bvolver").pulsaBoton));
    }

    /// <summary>The tests menu: its named objects, wired as the scene's inspector wires them (each
    /// GameObject field and each page an object of its own), then a first frame.</summary>
    void Pruebas()
    {
        // Each load of 88musicaMenu is counted in musica and makes a MUSICA object, so the tests
        // can tell whether the menu loaded the music scene.
        Host.AddScene("88musicaMenu", () => { musica++; O("MUSICA"); });
        tmensaje = B<Text>("tmensaje");
        bnext = B<Button>("bnext");
        // Eighteen stars, three for each of tests 1 to 6, all at alpha 0.5 before the menu colours
        // them.
        for (int i = 1; i <= 6; i++)
            for (int j = 1; j <= 3; j++) B<Image>("estrella" + i + j).color = new Color(1, 1, 1, 0.5f);
        pruebas = B<iniciaPruebas>("pruebas");
        // Each GameObject field gets an object named after the field. Each GameObject[] field
        // keeps the length iniciaPruebas gives it and gets objects named field_0, field_1 and so
        // on, so those arrays must already be non-null.
        foreach (FieldInfo f in typeof(iniciaPruebas).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(pruebas, O(f.Name));
            else if (f.FieldType == typeof(GameObject[])) f.SetValue(pruebas, ((GameObject[])f.GetValue(pruebas)).Select((_, i) => O(f.Name + "_" + i)).ToArray());
        pruebas.tmensaje = tmensaje;
        inicia_12pruebas inicia = B<inicia_12pruebas>("inicia");
        (inicia.panelespere, inicia.tmensaje) = (pruebas.panelespere, tmensaje);
        Host.Frame();
    }

    static float Alpha(string estrella) { return GameObject.Find(estrella).GetComponent<Image>().color.a; }

    [Fact]
    public void TestsMenuOpensTest1PagesAndPlaysIt()
    {
        // With g.ejercicio1 = 2, stars 11 and 12 go to full alpha, 13 stays at 0.5, and test 2's
        // stars are untouched.
        g.ejercicio1 = 2;
        Pruebas();
        Host.Frames(2);
        Assert.Equal(1, musica);
        Assert.Equal("Erabiltzailea: Ane", tmensaje.text);
        Assert.Equal(new[] { 1f, 1f, 0.5f, 0.5f }, new[] { "estrella11", "estrella12", "estrella13", "estrella21" }.Select(Alpha));
        GameObject[] p1 = pruebas.pantallas1;
        // Before any test is chosen, the waiting panel, test 1's panel, its character and its
        // first page are all hidden.
        Assert.False(pruebas.panelespere.activeSelf || pruebas.prueba1.activeSelf || pruebas.peaton.activeSelf || p1[0].activeSelf);

        pruebas.pulsadoPrueba(1);
        Assert.True(pruebas.prueba1.activeSelf && pruebas.peaton.activeSelf && p1[0].activeSelf);
        pruebas.pulsadoMas1();
        Assert.Equal((false, true), (p1[0].activeSelf, p1[1].activeSelf));
        pruebas.pulsadoMenos1();
        Assert.Equal((true, false), (p1[0].activeSelf, p1[1].activeSelf));
        pruebas.pulsadoJugar();
        // Play shows the waiting panel at once; the scene load takes effect in the next frame.
        Assert.True(pruebas.panelespere.activeSelf);
        Host.Frame();
        Assert.Equal("prueba1_peaton", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MusicOnlyIfMissing_NextOffOnTheLastPage_ReopenOnPage1_BackFromPage1Closes()
    {
        O("MUSICA");
        Pruebas();
        Host.Frame();
        Assert.Equal(0, musica);
        GameObject[] p7 = pruebas.pantallas7;
        pruebas.pulsadoPrueba(7);
        Assert.True(pruebas.prueba7.activeSelf && pruebas.desastre.activeSelf && p7[0].activeSelf && bnext.interactable);
        pruebas.pulsadoMas7();
        pruebas.pulsadoMas7();
        // g.npantalla counts pages from 1: opening test 7 sets it to 1, and after two presses of
        // next it is 2, with next disabled and pantallas7[1] shown.
        Assert.Equal((2, false, true), (g.npantalla, bnext.interactable, p7[1].activeSelf));
        pruebas.pulsadoCerrar();
        Assert.False(pruebas.prueba7.activeSelf || pruebas.desastre.activeSelf || p7[1].activeSelf);
        // Reopening test 7 starts over on page 1 with next enabled again.
        pruebas.pulsadoPrueba(7);
        Assert.Equal((1, true, true), (g.npantalla, bnext.interactable, p7[0].activeSelf));
        // Going back from page 1 sets g.npantalla to 0 and closes test 7 and all its pages.
        pruebas.pulsadoMenos7();
        Assert.Equal(0, g.npantalla);
        Assert.False(pruebas.prueba7.activeSelf || p7[0].activeSelf || p7[1].activeSelf);
    }
}
