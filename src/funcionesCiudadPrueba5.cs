using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Drives one city mission level: the start message, the mission timer, a quiz after each offence,
/// lives, saved progress and the image-quality toggle.
/// </summary>
public class funcionesCiudadPrueba5 : MonoBehaviour {

	// para la funcion texto a voz
	public Text tvoz;
	public Text tcalidad;

	// para la ventana de avisos de ayuda
	public GameObject bocadilloayuda;
	public Text textoayuda;

	// para los mensajes de bienvenida y misión principal
	public GameObject basemensajesIni;
	public GameObject basemensajesPreguntas;
	public Text mensajeini;
	public Text mensajepre;

	// controlador del jugador
	public GameObject auto;

	// para la pregunta aleatoria
	// para las respuestas posibles
	public Text canvaspregunta;
	public Text canvasrespuestas;
	public GameObject botonA;
	public GameObject botonB;
	public GameObject botonC;
	public GameObject bayuda;
	public GameObject bmenu;

	// sonidos del ejercicio
	public AudioClip respondeBien;
	public AudioClip respondeMal;
	public AudioClip sonidoError;
	public AudioClip atropello;

	// iconos con las respuestas
	public Sprite sbien;
	public Sprite smal;
	public Sprite snormal;
	public GameObject iconopregunta;

	// tiempo reseteo
	bool reseteo = false;

	// para el cronometrado
	int crono = 0;
	float inc = 0;
	public Text textpuntos;

	public Camera camaraprincipal;

	// indicador final
	bool finalok = false;
	public GameObject destino;

	// Use this for initialization
	void Awake () {
		// Lives go back to 3 on every scene load; progress comes from PlayerPrefs under the
		// player's name, and a missing key reads as 0.
		g.nprueba = 5;
		finalok = false;
		g.ejercicio5 = PlayerPrefs.GetInt (g.nombreJugador + "ejercicio5");
		g.vidasnivel5 = 3;
	}

	void Start () {
		bocadilloayuda.SetActive (false);
		// -1 means low quality and any other value means high, matching the two values
		// cambioCalidad saves.
		if (g.calidadRender == -1) {
			QualitySettings.SetQualityLevel (0, true);		//0 de calidad
			tcalidad.text = "Irudiaren kalitatea: baxua";
		}
		else {
			QualitySettings.SetQualityLevel (1, false);		//1 de calidad
			tcalidad.text = "Irudiaren kalitatea: altua";
		}

		// cargamos el record del jugador
		if (g.ejercicio5 > 0) {
			GameObject.Find("estrella1").GetComponent<Image>().color= new Color(1.0f,1.0f,1.0f,1.0f);
		}
		if (g.ejercicio5 > 1) {
			GameObject.Find("estrella2").GetComponent<Image>().color= new Color(1.0f,1.0f,1.0f,1.0f);
		}
		if (g.ejercicio5 > 2) {
			GameObject.Find("estrella3").GetComponent<Image>().color= new Color(1.0f,1.0f,1.0f,1.0f);
		}

		// resetear posiciones y mostrar la presentación de la misión actual
		StartNormal ();

	} // fin de Start

	// carga una misión sin errores y la presenta
	public void StartNormal(){
		g.jugando = false;

		// definimos el cronometrado
		crono = 300;
		inc = 0;
		textpuntos.text = crono.ToString ();
		g.mensajeError = 0;

		// mensaje de mision principal
		mensajesMision();

		// colocamos la posición inicial y final del jugador
		definePosiciones ();

		// control de ventanas
		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
	}

	// colocamos la posicion inicial y final de cada prueba
	public void definePosiciones(){
		// A value of 2 or more falls to mission 3. This includes 3, which is saved after the last
		// win, so that mission stays replayable.
		switch (g.ejercicio5) {
		case 0:
			// misión 1
			auto.transform.position = GameObject.Find("puntoInicio11").transform.position;
			auto.transform.rotation = GameObject.Find("puntoInicio11").transform.rotation;
			destino.transform.position = GameObject.Find("puntoFinal11").transform.position;

			// destruimos los puntos intermedios que no pertenecen a esta misión
			Destroy(GameObject.Find("puntoInicio12"));
			Destroy(GameObject.Find("puntoFinal12"));
			Destroy(GameObject.Find("puntoMedio12"));
			Destroy(GameObject.Find("puntoInicio13"));
			Destroy(GameObject.Find("puntoFinal13"));
			Destroy(GameObject.Find("puntoMedio13A"));
			Destroy(GameObject.Find("puntoMedio13B"));
			break;
		case 1:
			// misión 2
			auto.transform.position = GameObject.Find("puntoInicio12").transform.position;
			auto.transform.rotation = GameObject.Find("puntoInicio12").transform.rotation;
			if (GameObject.Find("puntoMedio12") != null) destino.transform.position = GameObject.Find("puntoMedio12").transform.position;

			// destruimos los puntos intermedios que no pertenecen a esta misión
			Destroy(GameObject.Find("puntoInicio11"));
			Destroy(GameObject.Find("puntoFinal11"));
			Destroy(GameObject.Find("puntoInicio13"));
			Destroy(GameObject.Find("puntoFinal13"));
			Destroy(GameObject.Find("puntoMedio13A"));
			Destroy(GameObject.Find("puntoMedio13B"));
			break;
		default:
			// misión 3
			auto.transform.position = GameObject.Find("puntoInicio13").transform.position;
			auto.transform.rotation = GameObject.Find("puntoInicio13").transform.rotation;
			if (GameObject.Find("puntoMedio13A") != null) destino.transform.position = GameObject.Find("puntoMedio13A").transform.position;

			// destruimos los puntos intermedios que no pertenecen a esta misión
			Destroy(GameObject.Find("puntoInicio11"));
			Destroy(GameObject.Find("puntoFinal11"));
			Destroy(GameObject.Find("puntoInicio12"));
			Destroy(GameObject.Find("puntoFinal12"));
			Destroy(GameObject.Find("puntoMedio12"));
			break;
		}
	}

	// comienza la misión pero con el texto del error
	public void StartReseteo(){
		// Codes above 90 are deaths or time-outs. Lower codes come from the quiz path and get no
		// crash sound.
		if (g.mensajeError > 90) { // si ha habido atropellos o kick por tiempo reproducimos un sonido
			GetComponent<AudioSource>().PlayOneShot (atropello);
		}

		g.jugando = false;

		// definimos el cronometrado
		crono = 300;
		inc = 0;
		textpuntos.text = crono.ToString ();

		// mensaje de mision principal
		mensajesMision();

		// mostramos mensaje de error y eliminamos el error
		switch (g.mensajeError) {
		case 91: // no quedan vidas y se acaba el juego
			mensajeini.text = "\n\nEz daukazu bizitza gehiagorik; \n\nkomeni zaizu gida didaktikoa berrikustea."; 
			// The code is cleared only after its text is shown. Otherwise Update would see a code
			// above 90 again once play resumes.
			g.mensajeError = 0;
			break;
		case 92: // kick por tiempo
			mensajeini.text = "Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.";
			g.mensajeError = 0;
			break;
		case 96: // atropello
			mensajeini.text = "Oinezko bat harrapatu duzu.\n\nBizitza bat galdu duzu.";
			g.mensajeError= 0;
			break;
		case 98: // atropello por tren
			mensajeini.text = "Trenak harrapatu zaitu; ea zorte hobea duzun hurrengoan! \n\nBizitza bat galdu duzu.";
			g.mensajeError = 0;
			break;
		}


		// colocamos la posición inicial y final del jugador, sólo si quedan vidas
		if (g.vidasnivel5 > 0) definePosiciones();

		// control de ventanas
		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");

		GameObject.Find("trenNaranja").GetComponent<Animation>().Play ();

	} // fin de StartReset

	// mensajes con la mision principal de la actividad
	public void mensajesMision(){
		// diferente mensaje dependiendo del índice
		if (g.ejercicio5 == 0) {
			// Each level shows its own passenger count: one, two, or three and up.
			mensajeini.text = "Autobuseko gidaria zara.\nZure ibilbidean hartu bidaiari bat.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		}
		if (g.ejercicio5 == 1) {
			mensajeini.text = "Autobuseko gidaria zara.\nZure ibilbidean hartu bi bidaiari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		}
		if (g.ejercicio5 > 1) {
			mensajeini.text = "Autobuseko gidaria zara.\nZure ibilbidean hartu hiru bidaiari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		}		
		// texto a voz
		hablar(mensajeini.text);
	}

	// control principal
	public void Update(){
		// comprobamos si ha ganado
		if (g.mensajeError == 80) {
			GetComponent<AudioSource>().PlayOneShot(respondeBien);

			// si ganas sumamos un nivel
			if(g.ejercicio5 <3) {g.ejercicio5++;
		
				// guardamos el progreso en PlayerPrefs
				PlayerPrefs.SetInt (g.nombreJugador + "ejercicio5",g.ejercicio5);
				PlayerPrefs.Save ();
			}
			g.jugando = false;
			g.hayPregunta = 0;
			g.mensajeError = 0;
			finalok = true;
			mensajeini.text = "\n\nZorionak! Gainditu duzu proba!";
			if(g.ejercicio5<3) mensajeini.text = mensajeini.text + "\n\nMaila berria erabilgarri.";
			basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
		}
		// si he cometido un accidente retraso el reseteo 1 segundo
		if (g.mensajeError > 90 && g.jugando) {
			Debug.Log("Update muerte, mensajeerror="+g.mensajeError);
			g.jugando = false;	// evitamos valores raros en el update
			// Clearing a pending question keeps a crash from also opening the quiz.
			g.hayPregunta = 0;	// permite seguir jugando al menos momentaneamente hasta que pare el coche
			StartCoroutine(ReseteoJuego());
		}
		else {
			// si se activa una pregunta, desactivar la ayuda y llamar a controlPreguntas()
			if (g.hayPregunta == 1) {
				bocadilloayuda.SetActive(false);
				controlPreguntas();
			}
			else {
				// si se responde a una pregunta, llamar a controlRespuesta()
				if (g.hayPregunta == 2) {
					// comprobamos si ha respondido
					if (g.respondidoA > 0) {
						controlRespuestas ();
					}
				}
				else {
					// si no hay ningún mensaje de atropello ni pregunta en curso lo normal es jugar
					if (g.jugando) {
						// cronometrado del reloj de arriba
						inc += Time.deltaTime;
						// The clock only runs while jugando is true, so it stops during questions,
						// messages and resets.
						if (inc > 1) {
							inc = 0;
							crono--;
							textpuntos.text = crono.ToString ();
							// The time-out is sent through the same death path as a crash, so it
							// costs a life one frame later.
							if (crono < 1)
								g.mensajeError = 92; // kick por tiempo
						}
					}
				}
			} // fin del if de precede de preguntas
		} // fin del if de atropello
	} // fin del update

	/********************************************
	 * 		F U N C I O N E S   A U X I L I A R E S
	 ******************************************/

	// cuando se acaba el mensaje de presentación activarmos las preguntas si es que hay
	public virtual void empiezaJuego(){
		callar();

		// si ha ganado la misión volvemos al menú principal
		if (finalok) {
			SceneManager.LoadScene ("12pruebas");
			return;
		}

		// si ha perdido volvemos al menú de misiones
		if (g.vidasnivel5 == 0) {
			SceneManager.LoadScene ("12pruebas");
			return;
		}

		// empezamos
		bmenu.SetActive (true);
		bayuda.SetActive (true);
		GameObject.Find ("baseMensajesIni").GetComponent<Animation> ().Play ("baseMensajesSalida");
		g.hayPregunta = 0;
		g.mensajeError = 0;
		g.jugando = true;
		// A margin of 5 after a start and 0 after a question is the only way this class sets
		// margenerror.
		g.margenerror = 5.0f;
	}

	// controlamos cuándo hay que mostrar una pregunta en particular y la activamos
	public virtual void controlPreguntas() {
		g.jugando = false;
		GetComponent<AudioSource>().PlayOneShot(sonidoError,1.0f);
		if (g.mensajeError == 13) {
			mensajepre.text = "HUTSEGITEA: Denbora asko eman duzu oinezkoen pasabidea zeharkatzeko.";
		}
		if (g.mensajeError == 15) {
			mensajepre.text = "HUTSEGITEA: Ez da trenbide-pasagune bat zeharkatu behar barrerak jaitsita baditu.";
		}
		if (g.mensajeError==19) {
			mensajepre.text = "HUTSEGITEA: Beste auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara.";
		}
		if (g.mensajeError==20) {
			mensajepre.text = "HUTSEGITEA: Aparkatuta zegoen auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara.";
		}
		if (g.mensajeError==21) {
			mensajepre.text = "HUTSEGITEA: Espaloitik ezin da zirkulatu. ";
		}
		if (g.mensajeError==22) {
			mensajepre.text = "HUTSEGITEA: Kaletik zirkulatzen ari zara eta gorri zegoen semaforo bat saltatu duzu.";
		}
		if (g.mensajeError==26) {
			mensajepre.text = "HUTSEGITEA: Debekatutako norabidean zirkulatzen ari zara. \n\nTrafiko seinaleak errespetatu behar dituzu.";
		}
		if (g.mensajeError==27) {
			mensajepre.text = "HUTSEGITEA: Ez duzu Stop seinalea errespetatu; haren aurrean, beti gelditu behar zara.\n\nTrafiko seinaleak errespetatu behar dituzu. ";
		}
		// The offence codes listed above are the ones this screen knows. The prompt line is added
		// whatever the code.
		mensajepre.text = mensajepre.text + "\n\nAukeratu erantzun zuzena jarraitzeko.";
		hablar(mensajepre.text);
		g.mensajeError = 0;
		// Moving to state 2 before the next frame stops this method from running again while the
		// question is open.
		g.hayPregunta = 2;
		g.respondidoA = 0;					// ninguna de las respuestas ha sido respondida
		int pnum = UnityEngine.Random.Range(0, g.npreguntas);
		Debug.Log ("pregunta numero "+pnum);
		string p = g.preguntas[pnum];
		string r1 = g.respuestas1[pnum];
		string r2 = g.respuestas2[pnum];
		string r3 = g.respuestas3[pnum];
		string rtemp1 = "";
		string rtemp2 = "";
		string rtemp3 = "";
		// r1 always holds the right answer. Each layout puts it in one slot, and correcta records
		// that slot (1 = a, 2 = b, 3 = c) for comparison with respondidoA.
		switch(UnityEngine.Random.Range(0, 3)) {
		case 0:			// la primera es la válida
			rtemp1 = "a) "+r1;
			rtemp2 = "b) "+r2;
			rtemp3 = "c) "+r3;
			g.correcta = 1;
			break;
		case 1:
			rtemp1 = "a) "+r2;
			rtemp2 = "b) "+r1;
			rtemp3 = "c) "+r3;
			g.correcta = 2;
			break;
		case 2:
			rtemp1 = "a) "+r3;
			rtemp2 = "b) "+r2;
			rtemp3 = "c) "+r1;
			g.correcta = 3;
			break;
		}
		botonA.SetActive (true);
		botonB.SetActive (true);
		botonC.SetActive (true);
		canvaspregunta.text = p;
		canvasrespuestas.text = rtemp1 +"\n" +rtemp2+"\n" +rtemp3;
		GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("basePreguntasEntrada");
		bmenu.SetActive (false);
		bayuda.SetActive (false);
	}

	// controlamos qué ha respondido el jugador y mostramos el mensaje pertinente
	public virtual void controlRespuestas() {
		if (g.respondidoA > 0) {
			botonA.SetActive (false);
			botonB.SetActive (false);
			botonC.SetActive (false);
			canvaspregunta.text = "";
			canvasrespuestas.text = "";			// limpiamos el canvas de las preguntas y respuestas

			if (g.respondidoA == g.correcta) {
				canvasrespuestas.text = "Erantzun zuzena";
				iconopregunta.GetComponent<Image> ().overrideSprite = sbien;		// marcamos el icono con la carita feliz
				GetComponent<AudioSource> ().PlayOneShot (respondeBien, 1.0f);
				// A right answer resumes the same run with its time left. A wrong one goes through
				// ReseteoJuego and costs a life.
				reseteo = false;
			} else {
				GetComponent<AudioSource> ().PlayOneShot (respondeMal, 1.0f);
				canvasrespuestas.text = "Erantzun okerra";
				iconopregunta.GetComponent<Image> ().overrideSprite = smal;
				reseteo = true;
			}
			// hayPregunta goes back to 0 before the delay, so Update stops calling this method
			// while the coroutine waits.
			g.respondidoA = 0;
			g.hayPregunta = 0;
			StartCoroutine (retrasoRespuesta ());
		}
	}

	// tras un breve retraso se oculta la ventana de la pregunta y se sigue jugando
	// (o se resetea la misión si falló)
	public virtual IEnumerator retrasoRespuesta(){
		//ocultamos la ventana con la pregunta
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("baseMensajesSalida");
		bmenu.SetActive (true);
		bayuda.SetActive (true);
		// After a question the margin is 0, unlike the 5 set when a mission starts.
		g.margenerror = 0.0f;
		if (reseteo) {
			g.jugando = false;
			StartCoroutine (ReseteoJuego ());
		} else {
			reseteo = false;
			g.jugando = true;
		}
		// definimos el cronometrado
		inc = 0;
		textpuntos.text = crono.ToString ();
		g.mensajeError = 0;
	} // fin de retrasoRespuesta

	// hago un pequeño retraso y voy cambiando el ejercicio
	public virtual IEnumerator ReseteoJuego(){
		g.jugando = false;
		// The wait lets the vehicle finish braking. Lives are taken only after it.
		yield return new WaitForSeconds (0.6f);		//retraso para que dé tiempo a hacer efecto el frenazo
		g.vidasnivel5--;
		// eliminada la última vida, reseteamos el nivel y empezamos de 0
		switch (g.vidasnivel5) {
		case 2:
			Destroy (GameObject.Find ("vidas3"));
			StartReseteo ();
			break;
		case 1:
			Destroy (GameObject.Find ("vidas2"));
			StartReseteo ();
			break;
		case 0:
			Destroy (GameObject.Find ("vidas1"));
			g.mensajeError = 91;
			StartReseteo ();
			break;
		}
	} // fin de ReseteoJuego

	public void cambioCalidad(){
		// 0 counts as 1 before the sign flip, so an unset value gives -1 (low). After that it goes
		// 1 → -1 → 1.
		if (g.calidadRender == 0) g.calidadRender = 1;
		g.calidadRender = g.calidadRender * -1;
		PlayerPrefs.SetInt (g.nombreJugador + "calidadRender",g.calidadRender);
		PlayerPrefs.Save ();

		if (g.calidadRender == 1) {
			QualitySettings.SetQualityLevel (1, true);		//1 de calidad
			// High quality also sees farther: the far clip plane is 350 for high and 200 for low.
			camaraprincipal.farClipPlane = 350;
			tcalidad.text = "Irudiaren kalitatea: altua";
		} else {
			QualitySettings.SetQualityLevel (0, false);		//0 de calidad
			camaraprincipal.farClipPlane = 200;
			tcalidad.text = "Irudiaren kalitatea: baxua";
		}
	} // fin de cambioCalidad

	// ventana de ayuda: muestra la ventana de texto
	public void verAyuda() {
		string texto;
		// Help text on public transport and licence types. It is also sent to hablar.
		texto = "<b>GARRAIO PUBLIKOA:</b>\n\nEdozein ibilgailu gidatzeko, aurretik gidabaimena lortu behar da, erabiliko den ibilgailuarentzat egokia:\n" +
			"\n - A gidabaimena: motorrak eta ziklomotorrak gidatzeko." +
			"\n - B gidabaimena: automobil eta ibilgailu arinentzat (furgonetak eta 3.500 kg-tik beherako kamioiak)." +
			"\n - C gidabaimena: kamioiak gidatzeko." +
			"\n - D gidabaimena: autobusak gidatzeko.\n\nIbilgailu guztiek, edozein motatakoak direla ere, zirkulazio-arau guztiak bete behar dituzte.\n\n" +
			"Debekatuta dago entzungailuak, telefono mugikorrak edo gailu elektronikoak erabiltzea gidatzen den bitartean, bai eta alkohola, drogak edo pertzepzioa aldatzen duen edozein substantzia kontsumitzea ere.\n\n" +
			"Oso garrantzitsua da beti bide bakoitzerako ezarritako abiadura-mugak errespetatzea.\n\n" +
			"Zirkulazio-arauak betetzen ez badira, isun handiak jaso daitezke.";
		textoayuda.text = texto;
		bocadilloayuda.SetActive (true);

		//ponemos voz
		hablar (texto);
	}

	// cerramos la ventana de ayuda
	public void verNoAyuda() {
		callar ();
		bocadilloayuda.SetActive (false);
	}

	// vuelve al menú principal
	public void volverAMenu(){
		callar ();
		SceneManager.LoadScene ("12pruebas");
	}

	// actualiza el texto a hablar
	public void hablar(string texto){
		if (g.reproducirvoz) {
			WindowsVoice.theVoice.VozDetiene ();
			WindowsVoice.theVoice.VozReproduce (texto);
		}
	}

	// pausa el audio
	public void callar(){
		WindowsVoice.theVoice.VozDetiene ();
	}

	// activa o desactiva la voz
	public void invierteVoz () {
		g.reproducirvoz = !g.reproducirvoz;
		if (!g.reproducirvoz) {
			WindowsVoice.theVoice.VozDetiene ();
			tvoz.text = "aotsa: ez";
		} else {
			tvoz.text = "aotsa: bai";
		}
	}

} // fin de la clase
