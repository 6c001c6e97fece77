using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class funcionesCiudadPrueba3 : MonoBehaviour
{
	public Text tvoz;
	public Text tcalidad;
	public GameObject bocadilloayuda;
	public Text textoayuda;
	public GameObject basemensajesIni;
	public GameObject basemensajesPreguntas;
	public Text mensajeini;
	public Text mensajepre;
	public GameObject patinete;

	public Text canvaspregunta;
	public Text canvasrespuestas;

	public GameObject botonA;
	public GameObject botonB;
	public GameObject botonC;
	public GameObject bayuda;
	public GameObject bmenu;

	public AudioClip respondeBien;
	public AudioClip respondeMal;
	public AudioClip sonidoError;
	public AudioClip atropello;

	public Sprite sbien;
	public Sprite smal;
	public Sprite snormal;
	public GameObject iconopregunta;
	private bool reseteo;
	private int crono;
	private float inc;
	public Text textpuntos;
	public Camera camaraprincipal;
	private bool finalok;

	public GameObject destino;

	// CUANDO SE ACTIVA LA APLICACION EL OBJETO
	// - Inicializa las variables requeridas
	// - Carga el progreso realizado en el ejercicio
	private void Awake ()
	{
		g.nprueba = 3;//INDICA QUE LA ACTUAL ES LA PRUEBA NUMERO 3
		finalok = false;//INIDICA SI LA PUNTUACION ES DE 100%
		// The key is built from the player name, so each player keeps separate progress. A missing
		// key reads as 0, which is the first route.
		g.ejercicio3 = PlayerPrefs.GetInt (g.nombreJugador + "ejercicio3");//CARGA LA PUNTUACION OBTENIDA EN EL EJERCICIO CONCRETO
		// Lives are not saved and start at 3 on every scene load.
		g.vidasnivel3 = 3;//NUMERO DE VIDAS DEL USUARIO
	}

	// CUANDO SE CARGA COMPLETAMENTE EL OBJETO
	// - Configura la calidad de render
	// - Configura la voz del asistente virtual
	// - Inicializa el ejercicio
	void Start ()
	{
		bocadilloayuda.SetActive (false);
		//CHECKEO SI LA CALIDAD ESTA BAJA 
		if (g.calidadRender == -1) {
			QualitySettings.SetQualityLevel (0, true);
			tcalidad.text = "Irudiaren kalitatea: baxua";
		} else {
			QualitySettings.SetQualityLevel (1, false);
			tcalidad.text = "Irudiaren kalitatea: altua";
		}
		//CHECKEO SI LA VOZ ESTA ACTIVADA
		if (!g.reproducirvoz) {
			tvoz.text = "aotsa: ez";
		} else {
			tvoz.text = "aotsa: bai";
		}
		//SI EXISTE ALGUN PROGRESO SIGNIFICATIVO EN EL EJERCICIO SE MUESTRA EN LA PANTALLA PRINCIPAL
		if (g.ejercicio3 > 0) {
			GameObject.Find ("estrella1").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if (g.ejercicio3 > 1) {
			GameObject.Find ("estrella2").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if (g.ejercicio3 > 2) {
			GameObject.Find ("estrella3").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		}
		//CARGA LA ESCENA INICIAL DEL EJERCICIO
		StartNormal ();
	}

	// CARGA LA ESCENA INICIAL DEL EJERCICIO:
	// - Iniciliza algunas varibles para la carga completa del ejercicio
	// - Carga las secuencias de posiciones en el juego
	// - Empuja la escena inicial del ATC
	public void StartNormal ()
	{
		g.jugando = false;//PAUSA EL JUEGO
		// 300 one-second ticks give the five minutes stated in the mission text.
		crono = 300;//INICIALIZA EL RELOJ
		inc = 0;//INICIALIZA UN CONTADOR 
		textpuntos.text = crono.ToString ();
		// Clears any code left from an earlier run, so Update does not act on it before play
		// starts.
		g.mensajeError = 0;//INICIALIZA EL CONTADOR DE ERROR OBSERVACIONES
		mensajesMision ();//CARGA EL TEXTO INICIAL DEL EJERCICIO
		definePosiciones ();//CARGA LA SECUENCIA DE POSICIONES

		basemensajesIni.GetComponent<Animation> ().Play ("baseMensajesEntrada");//LLAMADA A LA ANIMACION QUE EMPUJA LA ESCENA INICIAL
	}

	// DEFINE LAS SECUENCIAS DE POSICIONES EN EL JUEGO
	// Habrá guías disponibles de acuerdo al progreso anterior realizado en el juego
	public void definePosiciones ()
	{
		// Only the current route's points are kept; after a lost life, a waypoint already passed is
		// gone and the destination stays where the controller moved it. Values above 1 all use the third route.
		switch (g.ejercicio3) {
		case 0:
			//UBICA EL OBJETIVO DEL EJERCICIO
			patinete.transform.position = GameObject.Find ("puntoInicio11").transform.position;
			patinete.transform.rotation = GameObject.Find ("puntoInicio11").transform.rotation;
			destino.transform.position = GameObject.Find ("puntoFinal11").transform.position;		
			//DESTRUYE LAS POSICIONES DEL RESTO DE EJERCICIOS
			Destroy (GameObject.Find ("puntoInicio12"));
			Destroy (GameObject.Find ("puntoFinal12"));
			Destroy (GameObject.Find ("puntoMedio12"));
			Destroy (GameObject.Find ("puntoInicio13"));
			Destroy (GameObject.Find ("puntoFinal13"));
			Destroy (GameObject.Find ("puntoMedio13A"));
			Destroy (GameObject.Find ("puntoMedio13B"));
			break;
		case 1:
			//UBICA EL OBJETIVO DEL EJERCICIO
			patinete.transform.position = GameObject.Find ("puntoInicio12").transform.position;
			patinete.transform.rotation = GameObject.Find ("puntoInicio12").transform.rotation;
			if (GameObject.Find ("puntoMedio12") != null) destino.transform.position = GameObject.Find ("puntoMedio12").transform.position;
			//DESTRUYE LAS POSICIONES DEL RESTO DE EJERCICIOS
			Destroy (GameObject.Find ("puntoInicio11"));
			Destroy (GameObject.Find ("puntoFinal11"));
			Destroy (GameObject.Find ("puntoInicio13"));
			Destroy (GameObject.Find ("puntoFinal13"));
			Destroy (GameObject.Find ("puntoMedio13A"));
			Destroy (GameObject.Find ("puntoMedio13B"));
			break;
		default:
			//UBICA EL OBJETIVO DEL EJERCICIO
			patinete.transform.position = GameObject.Find ("puntoInicio13").transform.position;
			patinete.transform.rotation = GameObject.Find ("puntoInicio13").transform.rotation;
			if (GameObject.Find ("puntoMedio13A") != null) destino.transform.position = GameObject.Find ("puntoMedio13A").transform.position;
			//DESTRUYE LAS POSICIONES DEL RESTO DE EJERCICIOS
			Destroy (GameObject.Find ("puntoInicio11"));
			Destroy (GameObject.Find ("puntoFinal11"));
			Destroy (GameObject.Find ("puntoInicio12"));
			Destroy (GameObject.Find ("puntoFinal12"));
			Destroy (GameObject.Find ("puntoMedio12"));
			break;

		}
	}

	// RECARGA LA ESCENA DEL EJERCICIO:
	// Interfaz: Invocado desde esta misma clase (PROGRAMA)
	// - Iniciliza algunas varibles para la carga completa del ejercicio
	// - Carga las secuencias de posiciones en el juego
	// - Empuja la escena inicial del ATC con el mensaje principal de error
	public void StartReseteo ()
	{
		//CHECKEO SI HAY ALGUN OBSERVACION 
		if (g.mensajeError > 90) {
			// Any code above 90 is still set here because the switch below clears it, so the sound
			// plays once per reset.
			GetComponent<AudioSource> ().PlayOneShot (atropello);//SONIDO DE OBSERVACION
		}
		g.jugando = false;//PAUSA EL JUEGO
		crono = 300;//INICIALIZA EL RELOJ
		inc = 0;//INICIALIZA UN CONTADOR 
		textpuntos.text = crono.ToString ();
		//CREA EL TEXTO SEGUN EL ERROR COMETIDO
		mensajesMision ();
		switch (g.mensajeError) {
		case 91:
			mensajeini.text = "\n\nEz daukazu bizitza gehiagorik; \n\nkomeni zaizu gida didaktikoa berrikustea."; 
			g.mensajeError = 0;
			break;
		case 92:
			mensajeini.text = "Denbora amaitu zaizu;\n\nbizitza bat galdu duzu."; 
			g.mensajeError = 0;
			break;
		case 98:
			mensajeini.text = "Trenak harrapatu zaitu; ea zorte hobea duzun hurrengoan! \n\nBizitza bat galdu duzu."; 
			g.mensajeError = 0;
			break;
		}
		//CARGA LA SECUENCIA DE POSICIONES
		if (g.vidasnivel3 > 0) {
			definePosiciones ();
		}

		//LLAMADA A LA ANIMACION QUE EMPUJA LA ESCENA INICIAL
		basemensajesIni.GetComponent<Animation> ().Play ("baseMensajesEntrada");



		//REINICIAR UN CONTADOR PARA NUEVA APARICION DE TRENES
		GameObject.Find ("trenNaranja").GetComponent<Animation> ().Play ();
	}

	// CARGA EL TEXTO SEGUN EL PROGRESO REALIZADO PREVIAMENTE EN EL EJERCICIO
	public void mensajesMision ()
	{
		// The text follows the route chosen in definePosiciones for the same g.ejercicio3 value.
		if (g.ejercicio3 == 0) {
			mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu." ;
		}
		if (g.ejercicio3 == 1) {
			mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\nBaina, lehenik, erosi opari bat zure lagunari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du..\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu." ;
		}
		if (g.ejercicio3 > 1) {
			mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\nBaina, lehenik, erosi bi opari zure lagunari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu." ;
		}
		hablar (mensajeini.text);//LLAMADA A LA FUNCION DEL ASISTENTE VIRTUAL
	}

	// RESPONDE A LOS CLICKS DEL USUARIO
	// - Comprueba si el usuario hace clic en un boton del menu de respuesta (hay preguntas) para continuar con el siguiente paso.
	public void Update ()
	{
		//SI SE HA RESPONDIDO UNA PREGUNTA CORRECTAMENTE PONE LA PANTALLA FINAL Y EL BOTON DE CONTINUAR
		if (g.mensajeError == 80) {
			GetComponent<AudioSource> ().PlayOneShot (respondeBien);//SONIDO DE RESPUESTA BIEN
			if (g.ejercicio3 < 3) {
				// Progress is capped at 3, which is also the highest value that Start and
				// definePosiciones tell apart (three stars, default route).
				g.ejercicio3++;
				PlayerPrefs.SetInt (g.nombreJugador + "ejercicio3", g.ejercicio3);//GUARDA EL PROGRESO

				PlayerPrefs.Save ();
			}
			//CAMBIA LAS DISTINTAS VARIABLES AL ESTADO INICIAL
			g.jugando = false;
			// Clears the question state so Update does not open a question or check an answer
			// after success.
			g.hayPregunta = 0;//NO HAY PREGUNTAS
			g.mensajeError = 0;//NO EXISTE MENSAJE DE ERROR
			finalok = true;//EL EJERCICIO HA SIDO COMPLETADO SATISFACTORIAMENTE
			mensajeini.text = "\n\nZorionak! Gainditu duzu proba!";
			// The new-level line is shown only while the capped value is still below 3.
			if (g.ejercicio3 < 3) {
				mensajeini.text = mensajeini.text + "\n\nMaila berria erabilgarri.";
			}
			//LLAMADA A LA ANIMACION QUE EMPUJA LA ESCENA INICIAL DE RESPUESTA ADECUADA
			basemensajesIni.GetComponent<Animation> ().Play ("baseMensajesEntrada");
		}
		//SI HAY OBSERVACIONES EN EL SEGUIMIENTO DE LA LINEA MUESTRA LA VENTANA Y BOTON PARA CONTINUAR
		if ((g.mensajeError > 90) && g.jugando) {
			g.jugando = false;
			g.hayPregunta = 0;
			StartCoroutine (ReseteoJuego ());
		} else {
			//CHECKEA SI APARECE UNA PREGUNTA
			if (g.hayPregunta == 1) {
				bocadilloayuda.SetActive (false);
				controlPreguntas ();
			}
			//CHECKEA SI SE HA RESPONDIDO LA PREGUNTA
			if (g.hayPregunta == 2) {
				if (g.respondidoA > 0) {
					controlRespuestas ();
				}
			} else {
				//EN OTRO CASO SE CONTROLA EL RELOJ 
				if (g.jugando) {
					// Time is added frame by frame and one second is taken off per tick. Setting
					// inc to 0 drops the extra beyond one second, so each tick is slightly longer
					// than a second. At about 0.016 s per frame, a tick comes after 63 frames,
					// about 1.008 s.
					inc += Time.deltaTime;
					if (inc > 1) {
						inc = 0;
						crono--;
						textpuntos.text = crono.ToString ();
						// Reaching 0 sets code 92, which the branch above picks up next frame as a
						// time-out.
						if (crono < 1)
							g.mensajeError = 92;
					}
				}
			}
		}
	}

	// EMPEZAR EL JUEGO SEGUN EL ESTADO ACTUAL
	// - Control de vidas, comprueba si el usuario sigue teniendo vidas, en caso contrario, decluentra al menú inicial
	// - Muestra el menú superior si el usuario tiene las vidas suficientes
	// - Ejecuta la animación requerida
	public virtual void empiezaJuego ()
	{
		//DETIENE LA EJECUCION DEL ASISTENTE VIRTUAL
		callar ();
		// After a completed route the continue button goes back to the menu instead of restarting.
		if (finalok) {
			//SI LA PUNTUACION OBTENIDA ES DEL 100% LANZA LA ESCENA DEL MENU CIUDAD
			SceneManager.LoadScene ("12pruebas");
		} else {
			// With no lives left the same button goes back to the menu.
			if (g.vidasnivel3 == 0) {
				SceneManager.LoadScene ("12pruebas");
			} else {
				//MUESTRA EL MENU SUPERIOR DEL EJERCICIO PARA QUE EL USUSARIO TENGA LA POSIBILIDAD DE TENER AYUDA
				bmenu.SetActive (true);
				bayuda.SetActive (true);
				//LANZA LA ANIMACION DE SALIDA DE LA VENTANA CON EL MENSAJE INICIAL
				GameObject.Find ("baseMensajesIni").GetComponent<Animation> ().Play ("baseMensajesSalida");
				//INICIA EL EJERCICIO
				g.hayPregunta = 0;//NO HAY PREGUNTAS
				g.mensajeError = 0;//NO DISPONE DE OBSERVACIONES O ERRORES
				g.jugando = true;
				// Play restarts with the offence and question state cleared.
				g.margenerror = 5f;
			}
		}
	}

	// MUESTRA UNA PREGUNTA AL USUARIO
	// - Carga un mensaje en el asistente virtual en caso de que el usuario tenga habilitada la voz
	// - Obtiene una pregunta de forma randómica y ubica cada una de las posibles respuestas en distinto orden.
	// Interfaz: Invocado desde 'void Update'
	public virtual void controlPreguntas ()
	{
		// Logs the offence code before it is cleared further down.
		Debug.Log ("ERROR " + g.mensajeError.ToString ());
		g.jugando = false;
		// The error sound plays on every question, whatever the offence code.
		GetComponent<AudioSource> ().PlayOneShot (sonidoError, 1f);
		//MUESTRA LA VENTANA CON EL TEXTO DE LA OBSERVACION OPORTUNA
		if (g.mensajeError == 14) {
			mensajepre.text = "HUTSEGITEA: Ez da inoiz trenbidetik zeharkatu behar."; // mal
		}
		if (g.mensajeError == 15) {
			mensajepre.text = "HUTSEGITEA: Ez da trenbide-pasagune bat zeharkatu behar barrerak jaitsita baditu."; // mal
		}
		if (g.mensajeError == 17) {
			mensajepre.text = "HUTSEGITEA: Oinezkoak, txirrindulariak eta MPIak ezin dira autobia edo autobideetatik ibili."; // mal
		}
		if (g.mensajeError == 18) {
			mensajepre.text = "HUTSEGITEA: Oinezko bat harrapatu duzu. \nEspaloietatik edo baimendutako oinezkoen guneetatik zirkulatzen ari zarenean, kontu handiz ibili behar duzu."; // Es culpable. Cuando yendo por la acera con preferencia para peatones le toca no puede el vehículo, ese estará siendo culpable
		}
		if (g.mensajeError == 19) {
			mensajepre.text = "HUTSEGITEA: Beste auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara."; // mal
		}
		if (g.mensajeError == 20) {
			mensajepre.text = "HUTSEGITEA: Aparkatuta zegoen auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara."; // mal
		}
		if (g.mensajeError == 21) {
			mensajepre.text = "HUTSEGITEA: Espaloitik ezin da zirkulatu. "; // (normalmente hay señal que lo indica además de la acera tiene que tener un tamaño adecuado) 
		}
		if (g.mensajeError == 22) {
			mensajepre.text = "HUTSEGITEA: Kaletik zirkulatzen ari zara eta gorri zegoen semaforo bat saltatu duzu."; // mal (también podría haber sido un TS-183 de prohibico que no se pasa con semáforo en rojo)
		}
		if (g.mensajeError == 23) {
			mensajepre.text = "HUTSEGITEA: Kalea gurutzatzen ari zara bidegorri batetik, semaforoa gorri dagoela."; // mal
		}
		if (g.mensajeError == 24) {
			mensajepre.text = "HUTSEGITEA: Oinezkoen pasabide batetik pasatzen ari zara bizikletatik jaitsi gabe. Pasabide horiek oinezkoentzat baino ez dira."; // mal
		}
		if (g.mensajeError == 25) {
			mensajepre.text = "HUTSEGITEA: Kalea gurutzatzen ari zara bidegorria duen semaforo baten ondoan, baina bidegorria erabili gabe."; // mal
		}
		if (g.mensajeError == 26) {
			mensajepre.text = "HUTSEGITEA: Debekatutako norabidean zirkulatzen ari zara. \n\nTrafiko seinaleak errespetatu behar dituzu."; // mal
		}
		if (g.mensajeError == 27) {
			mensajepre.text = "HUTSEGITEA: Ez duzu Stop seinalea errespetatu; haren aurrean, beti gelditu behar zara.\n\nTrafiko seinaleak errespetatu behar dituzu. "; // mal
		}
		if (g.mensajeError == 31) {
			mensajepre.text = "HUTSEGITEA: Oinezkoentzako guneetatik ezin da zirkulatu. "; // mal
		}
		// The prompt is added after whichever offence line was set above.
		mensajepre.text = mensajepre.text + "\nAukeratu erantzun zuzena jarraitzeko";
		//LLAMA AL ASISTENTE VIRTUAL PARA QUE DICTE EL TEXTO
		hablar (mensajepre.text);
		//INICIA LAS DISTINTAS VARIABLES PARA CONTROLAR LA APARICION DE UNA NUEVA PREGUNTA
		g.mensajeError = 0;
		g.hayPregunta = 2;
		g.respondidoA = 0;
		//SELECCIONA LA PREGUNTA E INDICA CUAL ES LA CORRECTA
		// The index is used for all four tables, so g.preguntas, g.respuestas1, g.respuestas2 and
		// g.respuestas3 must stay aligned entry by entry.
		int IALEA = UnityEngine.Random.Range(0, 66);
		Debug.Log ("pregunta numero " + IALEA.ToString ());
		var cadena = g.preguntas [IALEA];
		var respA = g.respuestas1 [IALEA];
		var respB = g.respuestas2 [IALEA];
		var respC = g.respuestas3 [IALEA];
		var respAx = "";
		var respBx = "";
		var respCx = "";
		//DA UN ORDEN DISTINTO A LAS RESPUESTAS
		// g.respuestas1 always holds the right answer. Each case records which letter it lands on.
		// For example, case 2 puts respA in slot c, so g.correcta is 3.
		switch (UnityEngine.Random.Range(0, 3)) {
		case 0:
			respAx = "a) " + respA;
			respBx = "b) " + respB;
			respCx = "c) " + respC;
			g.correcta = 1;
			break;
		case 1:
			respAx = "a) " + respB;
			respBx = "b) " + respA;
			respCx = "c) " + respC;
			g.correcta = 2;
			break;
		case 2:
			respAx = "a) " + respC;
			respBx = "b) " + respB;
			respCx = "c) " + respA;
			g.correcta = 3;
			break;
		}
		//MUESTRA LOS BOTONES PARA RESPONDER
		botonA.SetActive (true);
		botonB.SetActive (true);
		botonC.SetActive (true);
		//ACTULIZA EL TEXTO DE LA PREGUNTA Y OPCIONES DE RESPUESTA EN EL SITIO OPORTUNO
		canvaspregunta.text = cadena;
		canvasrespuestas.text = respAx + "\n" + respBx + "\n" + respCx;
		//MUESTRA LA VENTANA CON LA PREGUNTA A TRAVES DE UNA ANIMACION
		GameObject.Find ("baseMensajesPreg").GetComponent<Animation> ().Play ("basePreguntasEntrada");
		//OCULTA EL MENU SUPERIOR
		bmenu.SetActive (false);
		bayuda.SetActive (false);
	}

	// CONTROLA EL FUNCIONAMIENTO APROPIADO SEGÚN LA RESPUESTA DADA POR EL USUARIO
	// - Si la respuesta es incorrecta, dispara una nueva escena en la que avisa que hay que recomenzar el ejercicio.
	// Interfaz: Invocado desde esta misma clase (PROGRAMA)
	public virtual void controlRespuestas ()
	{
		if (g.respondidoA > 0) {
			//OCULTA LOS DISTINTOS BOTONES DE RESPUESTA 
			botonA.SetActive (false);
			botonB.SetActive (false);
			botonC.SetActive (false);
			//BORRA EL TEXTO DE PREGUNTA Y RESPUESTA
			canvaspregunta.text = "";
			canvasrespuestas.text = "";
			//SEGUN LA RESPUESTA DADA MUESTRA LA CORRESPONDIENTE VENTANA CON EL AVISO Y EN CASO DE HABER ERROR ACTUALIZA LA VARIABLE RESETEO
			if (g.respondidoA == g.correcta) {
				canvasrespuestas.text = "Erantzun zuzena";
				iconopregunta.GetComponent<Image> ().overrideSprite = sbien;
				GetComponent<AudioSource> ().PlayOneShot (respondeBien, 1f);
				// reseteo carries the result into retrasoRespuesta, which runs after the
				// feedback has been shown.
				reseteo = false;
			} else {
				GetComponent<AudioSource> ().PlayOneShot (respondeMal, 1f);
				canvasrespuestas.text = "Erantzun okerra";
				iconopregunta.GetComponent<Image> ().overrideSprite = smal;
				reseteo = true;
			}
			//REINICIA LAS VARIABLES 
			g.respondidoA = 0;
			g.hayPregunta = 0;
			//LLAMADA A lLA INSTANCIA DE RETRASO
			StartCoroutine (retrasoRespuesta ());
		}
	}

	// ESPERA 1,5 SEGUNDOS Y VUELVE A CHECKEAR EL NUEVO ESTADO DE LA APLICACION
	// Interfaz: Invocado desde esta misma clase (PROGRAMA)
	public virtual IEnumerator retrasoRespuesta ()
	{
		// Keeps the right or wrong feedback on screen before the window is hidden and play resumes
		// or the attempt resets.
		yield return new WaitForSeconds (1.5f);
		//LANZA LA ANIMACION QUE OCULTA LA VENTANA DE PREGUNTAS
		GameObject.Find ("baseMensajesPreg").GetComponent<Animation> ().Play ("baseMensajesSalida");
		//MUESTRA EL MENU SUPERIOR
		bmenu.SetActive (true);
		bayuda.SetActive (true);
		// g.margenerror is 0 here and set to 5 in empiezaJuego. Both values come from this class.
		g.margenerror = 0;
		//CHECKEA SI SE HA PRODUCIDO ERROR EN EL SEGUIMIENTO DE LA LINEA
		if (reseteo) {
			g.jugando = false;
			StartCoroutine (ReseteoJuego ());
		} else {
			reseteo = false;
			g.jugando = true;
		}
		//INICIALIZA EL RELOJ
		inc = 0;
		textpuntos.text = crono.ToString ();
		g.mensajeError = 0;
	}

	// ACTUALIZA EL NUMERO DE VIDAS RESTANTES DEL USUARIO
	// Interfaz: Invocado desde esta misma clase (PROGRAMA)
	public virtual IEnumerator ReseteoJuego ()
	{
		//PAUSA EL EJERCICIO (POR SI NO SE HUBIERA PRODUCIDO)
		g.jugando = false;
		// The short pause lets the current frame finish before lives and scene state change.
		yield return new WaitForSeconds (0.6f);
		//ACTUALIZA LAS DISTINTAS VARIABLES Y EMPUJA LA ESCENA INICIA CON EL ERROR CORRESPONDIENTE
		g.vidasnivel3--;
		switch (g.vidasnivel3) {
		case 2:
			//DESTRUYE UNA VIDA
			Destroy (GameObject.Find ("vidas3"));
			StartReseteo ();
			break;
		case 1:
			//DESTRUYE UNA VIDA
			Destroy (GameObject.Find ("vidas2"));
			StartReseteo ();
			break;
		case 0:
			//DESTRUYE UNA VIDA
			Destroy (GameObject.Find ("vidas1"));
			// Set before StartReseteo so its switch shows the no-lives message and plays the
			// atropello sound.
			g.mensajeError = 91;
			StartReseteo ();
			break;
		}
	}

	// PERMITE CAMBIAR LA CALIDAD DE LA CAMARA
	// Interfaz: Invocado al hacer clic en el boton 'tcalidad'
	public void cambioCalidad ()
	{
		// Turns the unset value 0 into 1, so the sign flip below always toggles between 1 and -1.
		// The first click from 0 gives -1, which is low quality.
		if (g.calidadRender == 0) {
			g.calidadRender = 1;
		}
		// The saved value is per player, matching the key pattern used for progress.
		g.calidadRender *= -1;
		PlayerPrefs.SetInt (g.nombreJugador + "calidadRender", g.calidadRender);//GUARDA EL ESTADO ACTUAL DE LA CALIDAD
		PlayerPrefs.Save ();
		// Start treats every value other than -1 as high quality. This branch uses 1 for high.
		if (g.calidadRender == 1) {
			QualitySettings.SetQualityLevel (1, true);
			camaraprincipal.farClipPlane = 350f;
			tcalidad.text = "Irudiaren kalitatea: altua";
		} else {
			QualitySettings.SetQualityLevel (0, false);
			camaraprincipal.farClipPlane = 200f;
			tcalidad.text = "Irudiaren kalitatea: baxua";
		}
	}

	// MUESTRA EL CUADRO DE AYUDA
	// Interfaz: Invocado al hacer clic en el boton 'verayuda'
	public void verAyuda ()
	{
		string cadena = "<b>PATINETEAK ETA MPI (MUGIKORTASUN PERTSONALEKO IBILGAILUAK):</b>\n\nMPIak motor elektrikoek bakarrik mugitzen dituzten ibilgailuak dira; bidaiari bakar batentzat dira eta 6-25 km/h arteko abiadura har dezakete. Pedalei eragiteko laguntza duten bizikletak ez dira MPI gisa hartzen.\n\nPatinete elektrikoak eta beste MPI batzuk, ahal dela, bidegorrietatik ibiliko dira. Halakorik ez badago, galtzadatik zirkulatu dezakete. MPIek debekatuta dute espaloietatik eta oinezkoen guneetatik zirkulatzea.\n\nMugikortasun pertsonaleko ibilgailuak dira, eta, beraz, pertsona bakar batek erabil ditzake.\n\nTxirrindulariek ibilgailuetako gidari guztien betebehar berdinak dituzte: alkoholik eta drogarik ez hartzea, seinale guztiak (errespetatzea, semaforoak, stop eta pasatzen uzteko seinaleak eta abar barne).\n\nDebekatuta dago gidatzen den bitartean entzungailuak, telefono mugikorrak edo gailu elektronikoak erabiltzea.\n\nKaskoa eramatea gomendagarria da beti.\n\nOinezkoen pasabideetan, oinezkoek lehentasuna dute beti ibilgailuen aurrean. Oinezkoen pasabideak gurutzatzeko derrigorrezkoa da jaistea eta oinez igarotzea, bidegorri zati bat osatzen duen berariazko pasabide bat dagoenean izan ezik.\n\nHiri bakoitzak bere arauak izan ditzake ibilgailu horien erabilerari buruz (segurua, gidatzeko gutxieneko adina, kaskoak...). Ondorioz, erabili aurretik ondo informatu beharko zenuke.";
		textoayuda.text = cadena;
		bocadilloayuda.SetActive (true);
		hablar (cadena);
	}

	// OCULTA EL CUADRO DE AYUDA
	// Interfaz: Invocado al hacer clic en el boton 'noayuda'
	public void verNoAyuda ()
	{
		callar ();
		bocadilloayuda.SetActive (false);
	}

	// LLAMADA A LA ESCENA INICIAL D ELA PRUEBA
	// Interfaz: Invocado al hacer clic en el boton 'volvermenu'
	public void volverAMenu ()
	{
		callar ();//DETINE LA EJECUCION DEL ASISTENTE VIRTUAL
		SceneManager.LoadScene ("12pruebas");
	}

	// LLAMADA A LA FUNCION DEL ASISTENTE VIRTUAL QUE TRANSFORMA UN TEXTO A VOZ
	public void hablar (string texto)
	{
		if (g.reproducirvoz) {
			WindowsVoice.theVoice.VozDetiene ();
			WindowsVoice.theVoice.VozReproduce (texto);
		}
	}

	// LLAMADA A LA FUNCION DEL ASISTENTE VIRTUAL QUE DETINE EL TEXTO A VOZ
	public void callar ()
	{
		WindowsVoice.theVoice.VozDetiene ();
	}

	// INVIERTE EL ESTADO DE ACTIVACION DE LA VOZ
	// Interfaz: Invocado al hacer clic en el boton 'voz'
	public void invierteVoz ()
	{
		g.reproducirvoz = !g.reproducirvoz;
		if (!g.reproducirvoz) {
			WindowsVoice.theVoice.VozDetiene ();
			tvoz.text = "aotsa: ez";
		} else {
			tvoz.text = "aotsa: bai";
		}
	}
}
