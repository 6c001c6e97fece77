/*
 * Runs the fourth city driving test: it loads the current player's saved level, places the car and
 * its destination for that level, and drives each round from state shared in the static g. Update
 * polls g.mensajeError, g.hayPregunta and g.jugando every frame. Code 80 ends the test as passed,
 * codes above 90 cost a life, hayPregunta 1 opens a multiple-choice question and 2 waits for its
 * answer, and otherwise a 300-second countdown runs. A wrong answer or a lost life goes through
 * ReseteoJuego, which removes a life icon and calls StartReseteo to show a message and reposition
 * the car. UI buttons call empiezaJuego, the help, the quality toggle and the voice toggle, and
 * spoken text goes through WindowsVoice.theVoice.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Animations;

public class funcionesCiudadPrueba4 : MonoBehaviour 
{

	public Text tvoz;

	public Text tcalidad;

	public GameObject bocadilloayuda;
	public Text textoayuda;

	public GameObject basemensajesIni;
	public GameObject basemensajesPreguntas;

	public Text mensajeini;
	public Text mensajepre;
	public GameObject auto;

	public Text canvaspregunta, canvasrespuestas;
	public GameObject botonA, botonB, botonC;

	public GameObject bayuda, bmenu;

	public AudioClip respondeBien, respondeMal, sonidoError, atropello;

	public Sprite sbien, smal, snormal;
	public GameObject iconopregunta;

	/// <summary>
	/// Set by controlRespuestas and read after the 1.5 s delay in retrasoRespuesta; true means the
	/// wrong answer costs a life.
	/// </summary>
	private bool reseteo;

	/// <summary>
	/// Seconds left in the round, reset to 300; when it drops below 1, Update raises code 92 (time
	/// out).
	/// </summary>
	private int crono;
	/// <summary>
	/// Accumulates frame time until it passes one second, then is zeroed and the remainder is
	/// dropped.
	/// </summary>
	private	float inc;
	public Text textpuntos;

	public Camera camaraprincipal;

	/// <summary>
	/// Becomes true once the test is passed, so the next empiezaJuego leaves the scene instead of
	/// resuming.
	/// </summary>
	private bool finalok;

	public GameObject destino;

	/// <summary>
	/// Lives are reset to 3 on every scene load, while the level comes from PlayerPrefs under the
	/// player name plus "ejercicio4"; a missing key reads as 0.
	/// </summary>
	void Awake(){
		g.nprueba = 4;
		finalok = false;
		g.ejercicio4 = PlayerPrefs.GetInt(g.nombreJugador + "ejercicio4");
		g.vidasnivel4 = 3;
	}

	// Use this for initialization
	void Start () 
	{
		bocadilloayuda.SetActive(false);

		// Only -1 selects low quality; any other value, including 0, starts in high quality.
		if(g.calidadRender == -1){
			QualitySettings.SetQualityLevel(0,true);
			tcalidad.text = "Irudiaren kalitatea: baxua";
		}else{
			QualitySettings.SetQualityLevel(1,false);
			tcalidad.text = "Irudiaren kalitatea: altua";
		}


		// Stars light up one per completed level: a saved level of 2 lights estrella1 and
		// estrella2.
		if(g.ejercicio4 > 0){GameObject.Find("estrella1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);}
		if(g.ejercicio4 > 1){GameObject.Find("estrella2").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);}
		if(g.ejercicio4 > 2){GameObject.Find("estrella3").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);}
		StartNormal();
	}


	public void StartNormal(){
		g.jugando = false;
		crono = 300;
		inc = 0;
		textpuntos.text = crono.ToString();
		g.mensajeError = 0;
		mensajesMision();
		definePosiciones();
		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
	}
	/// <summary>
	/// Level 0 uses route 11 with its final point as the target, level 1 uses route 12 and targets
	/// its midpoint, and 2 or more uses route 13 and targets puntoMedio13A. The markers of the
	/// other routes are destroyed so only the chosen route's points remain in the scene.
	/// </summary>
	public void definePosiciones(){
		//posicion auto
		switch(g.ejercicio4){
			case 0:
				auto.transform.position = GameObject.Find("puntoInicio11").transform.position;
				auto.transform.rotation = GameObject.Find("puntoInicio11").transform.rotation;				
				destino.transform.position = GameObject.Find("puntoFinal11").transform.position;
				Destroy(GameObject.Find("puntoInicio12"));
				Destroy(GameObject.Find("puntoFinal12"));
				Destroy(GameObject.Find("puntoMedio12"));
				Destroy(GameObject.Find("puntoInicio13"));
				Destroy(GameObject.Find("puntoFinal13"));
				Destroy(GameObject.Find("puntoMedio13A"));
				Destroy(GameObject.Find("puntoMedio13B"));
				break;
			case 1:
				auto.transform.position = GameObject.Find("puntoInicio12").transform.position;
				auto.transform.rotation = GameObject.Find("puntoInicio12").transform.rotation;
				// The target moves only if the midpoint still exists; otherwise destino keeps its
				// previous position.
				if (GameObject.Find("puntoMedio12") != null) destino.transform.position = GameObject.Find("puntoMedio12").transform.position;
				Destroy(GameObject.Find("puntoInicio11"));
				Destroy(GameObject.Find("puntoFinal11"));
				Destroy(GameObject.Find("puntoInicio13"));
				Destroy(GameObject.Find("puntoFinal13"));
				Destroy(GameObject.Find("puntoMedio13A"));
				Destroy(GameObject.Find("puntoMedio13B"));
				break;
			default:
				auto.transform.position = GameObject.Find("puntoInicio13").transform.position;
				auto.transform.rotation = GameObject.Find("puntoInicio13").transform.rotation;
				if (GameObject.Find("puntoMedio13A") != null) destino.transform.position = GameObject.Find("puntoMedio13A").transform.position;
				Destroy(GameObject.Find("puntoInicio11"));
				Destroy(GameObject.Find("puntoFinal11"));
				Destroy(GameObject.Find("puntoInicio12"));
				Destroy(GameObject.Find("puntoFinal12"));
				Destroy(GameObject.Find("puntoMedio12"));
				break;
		}
	}


	/// <summary>
	/// Called after a life is lost. It first rewrites mensajeini with the mission text, and the
	/// switch then replaces it for codes 91, 92, 96 and 98, clearing the code. The crash sound
	/// plays only for codes above 90.
	/// </summary>
	public void StartReseteo(){
		if(g.mensajeError > 90){
			this.GetComponent<AudioSource>().PlayOneShot(atropello);
			}
		g.jugando = false;
		crono = 300;
		inc = 0;
		textpuntos.text = crono.ToString();
		mensajesMision();
		switch(g.mensajeError){
			case 91:
			mensajeini.text = "\n\nEz daukazu bizitza gehiagorik; \n\nkomeni zaizu gida didaktikoa berrikustea.";
            g.mensajeError = 0;
				break;
			case 92:
			mensajeini.text = "Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.";
            g.mensajeError = 0;
				break;
		case 96:
			mensajeini.text = "Oinezko bat harrapatu duzu.\n\nBizitza bat galdu duzu.";
            g.mensajeError = 0;
			break;
		case 98:
			mensajeini.text = "Trenak harrapatu zaitu; ea zorte hobea duzun hurrengoan! \n\nBizitza bat galdu duzu.";
            g.mensajeError = 0;
				break;
		}
		// The car is repositioned only while lives remain; at zero it stays put and empiezaJuego
		// returns to the menu.
		if(g.vidasnivel4 > 0){
			definePosiciones();
		}
		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
		// Restarts the train animation with each reset.
		GameObject.Find("trenNaranja").GetComponent<Animation>().Play();
	}

	/// <summary>
	/// Picks the briefing by level (one, two or three pickups) and speaks it.
	/// </summary>
	public void mensajesMision(){
		if(g.ejercicio4 == 0)
			mensajeini.text ="Autoa gidatzen duzu.\nJaso lagun bat.\n\n"
			+"Zure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\n"
			+"Ekintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		if(g.ejercicio4 == 1)
			mensajeini.text  = "Autoa gidatzen duzu.\nJaso bi lagun.\n\n"
			+"Zure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\n"
			+"Ekintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		if(g.ejercicio4 > 1)
			mensajeini.text  = "Autoa gidatzen duzu.\nJaso hiru lagun.\n\n"
			+"Zure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\n"
			+"Ekintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";

		hablar(mensajeini.text);
	}

	// Update is called once per frame
	public void Update () 
	{
		// Code 80 means the goal was reached. The level rises and is saved, capped at 3. The "new
		// level" line then appears only while the raised level is below 3: going from 1 to 2 shows
		// it, going from 2 to 3 does not.
		if(g.mensajeError == 80) {
			this.GetComponent<AudioSource>().PlayOneShot(respondeBien);
			if(g.ejercicio4 < 3){
				g.ejercicio4 ++;
				PlayerPrefs.SetInt(g.nombreJugador + "ejercicio4", g.ejercicio4);
				PlayerPrefs.Save();
			}
			g.jugando = false;
			g.hayPregunta = 0;
			g.mensajeError = 0;
			finalok = true;
			mensajeini.text = "\n\nZorionak! Gainditu duzu proba!";
			if(g.ejercicio4 < 3)
				mensajeini.text += "\n\nMaila berria erabilgarri.";		
			basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
		}

		// Requiring jugando makes the death branch fire once, since it clears jugando before the
		// coroutine's 0.6 s wait.
		if(g.mensajeError > 90 && g.jugando){ //fin del juego sin todas las llegadas
			Debug.Log("Update muerte, mensajeerror=" + g.mensajeError);
			g.jugando = false;
			g.hayPregunta = 0;
			StartCoroutine(ReseteoJuego());
		}else{
			if(g.hayPregunta == 1){ //antes de la pregunta
				bocadilloayuda.SetActive(false);
				controlPreguntas(); //apaga el juego, muestra las preguntas y respuestas
			}else{ 
				if(g.hayPregunta == 2){ //respondiendo las preguntas
					if(g.respondidoA > 0){
						controlRespuestas();
					}
				}else{ //juego normal
					if(g.jugando){
						// Because inc must exceed 1 and is then zeroed, each tick of crono takes
						// slightly more than a second.
						inc += Time.deltaTime;
						if(inc>1){
							inc = 0;
							crono--;
							textpuntos.text = crono.ToString();
							// Code 92 set here is handled on the next frame by the death branch
							// above.
							if(crono < 1)
								g.mensajeError=92;
						}
					}
				}
			}
		}

	}
	
	/// <summary>
	/// Called from the message panel. After a pass, or with no lives left, it returns to the
	/// "12pruebas" scene; otherwise it hides the panel, clears pending codes and resumes play with
	/// margenerror set to 5.
	/// </summary>
	public virtual void empiezaJuego(){
		callar();
		if(finalok){
			SceneManager.LoadScene("12pruebas");
		}else{
			if(g.vidasnivel4 == 0){
				SceneManager.LoadScene("12pruebas");
			}else{
				bmenu.SetActive(true);
				bayuda.SetActive(true);
				GameObject.Find("baseMensajesIni").GetComponent<Animation>().Play("baseMensajesSalida");
				g.hayPregunta = 0;
				g.mensajeError = 0;
				g.jugando = true;
				g.margenerror = 5f;
			}
		}
	}
	
	/// <summary>
	/// Halts play, explains the infraction for the current code, and asks a random question. The
	/// index comes from Random.Range(0, npreguntas), whose int form excludes the upper bound.
	/// hayPregunta is set to 2 so Update waits for a button to set respondidoA.
	/// </summary>
	public virtual void controlPreguntas(){
		g.jugando = false;
		this.GetComponent<AudioSource>().PlayOneShot(sonidoError,1);
		if(g.mensajeError == 13){mensajepre.text = "HUTSEGITEA: Denbora asko eman duzu oinezkoen pasabidea zeharkatzeko.";} //demasiado tiempo para cruzar por el paso de peatones
		if(g.mensajeError == 15){mensajepre.text = "HUTSEGITEA: Ez da trenbide-pasagune bat zeharkatu behar barrerak jaitsita baditu.";}  //no se debe cruzar un paso de trenes estando las barreras puestas
		if(g.mensajeError == 19){mensajepre.text = "HUTSEGITEA: Beste auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara.";} //chocar contra un coche de enfrente
		if(g.mensajeError == 20){mensajepre.text = "HUTSEGITEA: Aparkatuta zegoen auto bat jo duzu. \nEragiten dituzun kalteen erantzulea zara.";} //chocar contra un coche aparcado
		if(g.mensajeError == 21){mensajepre.text = "HUTSEGITEA: Espaloitik ezin da zirkulatu. ";} //circular por la acera
		if(g.mensajeError == 22){mensajepre.text = "HUTSEGITEA: Kaletik zirkulatzen ari zara eta gorri zegoen semaforo bat saltatu duzu.";} //saltarse un semáforo en rojo
		if(g.mensajeError == 26){mensajepre.text = "HUTSEGITEA: Debekatutako norabidean zirkulatzen ari zara. \n\nTrafiko seinaleak errespetatu behar dituzu.";} //circulando en dirección contraria
		if(g.mensajeError == 27){mensajepre.text = "HUTSEGITEA: Ez duzu Stop seinalea errespetatu; haren aurrean, beti gelditu behar zara.\n\nTrafiko seinaleak errespetatu behar dituzu. ";} //no respetar la señal de stop
		mensajepre.text += "\nAukeratu erantzun zuzena jarraitzeko.";
		hablar(mensajepre.text);
		g.mensajeError = 0;
		g.hayPregunta = 2;	
		g.respondidoA = 0;
		int pregunta = UnityEngine.Random.Range(0, g.npreguntas);
		Debug.Log("pregunta numero " + pregunta);
		string preg = g.preguntas[pregunta];
		string r1 = g.respuestas1[pregunta];
		string r2 = g.respuestas2[pregunta];
		string r3 = g.respuestas3[pregunta];
		string m1 =""; string m2 =""; string m3="";


		// r1 is the correct answer, and n picks its slot by swapping it with r2 or r3; correcta
		// records that slot as 1 to 3. For example, n = 2 gives a) r3, b) r2, c) r1 and correcta
		// 3.
		int n = UnityEngine.Random.Range(0, 3);
		switch(n){
		case 0:
			m1 = "a) " + r1; m2 = "b) " + r2; m3 = "c) " + r3;
			g.correcta = 1;
			break;
		case 1:
			m1 = "a) " + r2; m2 = "b) " + r1; m3 = "c) " + r3;
			g.correcta = 2;
			break;
		case 2:
			m1 = "a) " + r3; m2 = "b) " + r2; m3 = "c) " + r1;
			g.correcta = 3;
			break;

		}

		botonA.SetActive(true);
		botonB.SetActive(true);
		botonC.SetActive(true);

		canvaspregunta.text = preg;
		canvasrespuestas.text = m1 + "\n" + m2 + "\n" + m3;

		GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("basePreguntasEntrada");
		bmenu.SetActive(false);
		bayuda.SetActive(false);
	}
	
	
	/// <summary>
	/// Compares the button choice in respondidoA with correcta. Clearing respondidoA and
	/// hayPregunta before starting the coroutine stops Update from re-entering during the delay.
	/// </summary>
	public virtual void controlRespuestas(){
		if(g.respondidoA > 0){
			botonA.SetActive(false);
			botonB.SetActive(false);
			botonC.SetActive(false);
			canvaspregunta.text = "";
			canvasrespuestas.text = "";

			if(g.respondidoA == g.correcta){
				canvasrespuestas.text = "Erantzun zuzena";
				iconopregunta.GetComponent<Image>().overrideSprite = sbien;
				this.GetComponent<AudioSource>().PlayOneShot(respondeBien,1);
				reseteo = false;
			}else{
				this.GetComponent<AudioSource>().PlayOneShot(respondeMal,1);
				canvasrespuestas.text = "Erantzun okerra";
				iconopregunta.GetComponent<Image>().overrideSprite = smal;
				reseteo = true;
			}
			g.respondidoA = 0;
			g.hayPregunta = 0;
			StartCoroutine(retrasoRespuesta());
		}
	}

	
	
	
	
	/// <summary>
	/// Waits 1.5 s so the feedback stays visible, then closes the panel and zeroes margenerror. A
	/// correct answer resumes play with the remaining crono; a wrong one starts a reset.
	/// </summary>
	public virtual IEnumerator retrasoRespuesta(){

		yield return new WaitForSeconds(1.5f);


		GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("baseMensajesSalida");
		bmenu.SetActive(true);
		bayuda.SetActive(true);
		g.margenerror = 0;
		if(reseteo){
			g.jugando = false;
			StartCoroutine(ReseteoJuego());
		}else{
			reseteo = false;
			g.jugando = true;
		}		
		inc = 0;
		textpuntos.text = crono.ToString();
		g.mensajeError = 0;

	}


	/// <summary>
	/// Waits 0.6 s, then removes a life and its icon: 3 to 2 removes vidas3, 2 to 1 removes vidas2.
	/// Reaching 0 removes vidas1 and sets code 91 so StartReseteo shows the out-of-lives message.
	/// Values outside 0 to 2 match no case and do nothing.
	/// </summary>
	public virtual IEnumerator ReseteoJuego(){
		g.jugando = false;
		yield return new WaitForSeconds(0.6f);
		g.vidasnivel4--;
		switch(g.vidasnivel4){
			case 2:
				Destroy(GameObject.Find("vidas3"));
				StartReseteo();
				break;
			case 1:
				Destroy(GameObject.Find("vidas2"));
				StartReseteo();
				break;
			case 0:
				Destroy(GameObject.Find("vidas1"));
				g.mensajeError = 91;
				StartReseteo();
				break;
		}
	}

	/// <summary>
	/// Flips the sign of calidadRender: 1 becomes -1 (low) and -1 becomes 1 (high), while 0 is
	/// first treated as 1 and so becomes low. The result is saved per player, and the far clip
	/// plane is 350 on high and 200 on low.
	/// </summary>
	public void cambioCalidad(){
		if(g.calidadRender == 0){
			g.calidadRender = 1;
		}
		g.calidadRender *= -1;
		PlayerPrefs.SetInt(g.nombreJugador + "calidadRender", g.calidadRender);
		PlayerPrefs.Save();

		if(g.calidadRender == 1){
			QualitySettings.SetQualityLevel(1,true);
			camaraprincipal.farClipPlane = 350;
			tcalidad.text = "Irudiaren kalitatea: altua";
		}else{
			QualitySettings.SetQualityLevel(0,false);
			camaraprincipal.farClipPlane = 200;
			tcalidad.text = "Irudiaren kalitatea: baxua";
		}	
	}
	
		/// <summary>
		/// Shows the fixed driving-licence help text in the bubble and speaks it.
		/// </summary>
		public void verAyuda(){
		//<!AQUI SE CAMBIA EL TEXTO SI LA VENTANA DE AYUDA ES GENERICA!!
			string ayuda = "<b>AUTOA:</b>" +
				"\n\nEdozein ibilgailu gidatzeko, aurretik gidabaimena lortu behar da, erabiliko den ibilgailuarentzat egokia:\n\n" +
				" - A gidabaimena: motorrak eta ziklomotorrak gidatzeko.\n" +
				" - B gidabaimena: automobil eta ibilgailu arinentzat (furgonetak eta 3.500 kg-tik beherako kamioiak).\n" +
				" - C gidabaimena: kamioiak gidatzeko.\n" +
				" - D gidabaimena: autobusak gidatzeko.\n\n" +
				"Ibilgailu guztiek, edozein motatakoak direla ere, zirkulazio-arau guztiak bete behar dituzte.\n\n" +
				"Debekatuta dago entzungailuak, telefono mugikorrak edo gailu elektronikoak erabiltzea gidatzen den bitartean, bai eta alkohola, drogak edo pertzepzioa aldatzen duen edozein substantzia kontsumitzea ere.\n\n" +
				"Oso garrantzitsua da beti bide bakoitzerako ezarritako abiadura-mugak errespetatzea.\n\n" +
				"Zirkulazio-arauak betetzen ez badira, isun handiak jaso daitezke.";
			textoayuda.text = ayuda;
			bocadilloayuda.SetActive(true);
			hablar(ayuda);
		}

	public void verNoAyuda(){
		callar();
		bocadilloayuda.SetActive(false);
	}
	
	public void volverAMenu(){
		callar();
		SceneManager.LoadScene("12pruebas");
	}

	/// <summary>
	/// Stops any current speech before starting, so messages never overlap; nothing is spoken while
	/// voice is off.
	/// </summary>
	public void hablar(string texto){
		if(g.reproducirvoz){
			WindowsVoice.theVoice.VozDetiene();
			WindowsVoice.theVoice.VozReproduce(texto);
		}
	}

	/// <summary>
	/// Stops speech whatever the voice setting is.
	/// </summary>
	public void callar(){
		WindowsVoice.theVoice.VozDetiene();
	} 

	/// <summary>
	/// Turning voice off also cuts off speech already playing.
	/// </summary>
	public  void invierteVoz(){
		g.reproducirvoz = !g.reproducirvoz;
		if(!g.reproducirvoz){
			WindowsVoice.theVoice.VozDetiene();
			tvoz.text = "aotsa: ez";
		}else{
			tvoz.text = "aotsa: bai";
		}
	}



}
