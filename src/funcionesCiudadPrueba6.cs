/*
 * Runs one timed helicopter mission. It picks the destination and briefing from the saved number
 * of wins, counts down 300 seconds and reacts to codes in the shared g.mensajeError. Update is the
 * hub: 80 marks success, values above 90 start ReseteoJuego, and g.hayPregunta moves from 1 (show
 * a quiz through controlPreguntas) to 2 (wait for g.respondidoA, then controlrespuestas and
 * retrasoRespuesta). A wrong answer or a timeout costs one of three lives through ReseteoJuego and
 * StartReseteo. Static fields in g (jugando, mensajeError, hayPregunta, respondidoA, correcta)
 * carry the flow between these methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;   
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using System.Diagnostics;
using System;


public class funcionesCiudadPrueba6 : MonoBehaviour {
public Text tvoz;
public Text tcalidad;
	public  GameObject bocadilloayuda;
	public  Text textoayuda;

	public GameObject basemensajesIni;
	public Text mensajeini;
	public Text mensajepre;
	public Text tmensaje;

	public GameObject auto;

	public Text canvaspregunta;
	public Text canvasrespuestas;
	public GameObject botonA;
	public GameObject botonB;
	public GameObject botonC;
	public GameObject bayuda;
	public GameObject bmenu;
	public   AudioClip respondeBien;
	public   AudioClip respondeMal;
	public   AudioClip sonidoError;
	public  AudioClip atropello;
	public  Sprite sbien;
	public  Sprite smal;
	public  Sprite snormal;
	public  GameObject iconopregunta;
	/// <summary>
	/// Set by controlrespuestas, true after a wrong answer, so retrasoRespuesta takes a life
	/// instead of resuming play.
	/// </summary>
	bool reseteo=false;

	/// <summary>
	/// Seconds left; starts at 300 and Update lowers it once per accumulated second.
	/// </summary>
	int crono;
	/// <summary>
	/// Seconds accumulated toward the next crono tick; reset to 0 whenever play restarts so a
	/// partial second is dropped.
	/// </summary>
	float inc=0;
	public Text textpuntos;
	public Camera camaraprincipal;

	/// <summary>
	/// True once the mission is passed; empiezaJuego then loads the menu scene instead of starting
	/// again.
	/// </summary>
	bool finalok;

void Awake(){
		 g.nprueba=6;
		finalok=false;
		// Wins so far, stored per player name; a missing key reads as 0, which selects the first
		// mission.
		g.ejercicio6=PlayerPrefs.GetInt(g.nombreJugador+"ejercicio6");
		// Lives are reset to three each time the scene loads.
		g.vidasnivel6=3;
		 }



	
void Start()
{
		bocadilloayuda.SetActive(false);


	// -1 means low quality; any other value, including an unset 0, gets high quality here.
	if (g.calidadRender==-1) {

			QualitySettings.SetQualityLevel(0,true);  //0:Bajo  //1:Alto
			tcalidad.text="Irudiaren kalitatea: baxua";

	}else{

			QualitySettings.SetQualityLevel(1,false);
			tcalidad.text="Irudiaren kalitatea: altua";

	}

	// pinta las estrellas. Numero de veces que se ha superado el ejercicio.
	if (g.ejercicio6 >0) {
		// Each earlier win lights one more star: with ejercicio6 = 2 the first two turn opaque
		// white and the third keeps its colour.
		GameObject.Find ("estrella1").GetComponent<Image> ().color = new Color (1, 1, 1,1);
	}
	if (g.ejercicio6 >1) {
		GameObject.Find ("estrella2").GetComponent<Image> ().color = new Color (1, 1, 1,1);
	}
	if (g.ejercicio6 >2) {
		GameObject.Find ("estrella3").GetComponent<Image> ().color = new Color (1, 1, 1,1);
	}
		

		StartNormal ();


	}//Start




	/// <summary>
	/// Puts the mission in its waiting state: play stays off until empiezaJuego, the clock shows
	/// 300, and the briefing panel slides in.
	/// </summary>
	public  void StartNormal(){
		g.jugando = false;
		crono=300;
		inc=0;
		textpuntos.text = crono.ToString ();
		g.mensajeError=0;
		finalok=false;
		mensajesMision ();
		definePosiciones ();

		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");

	}//start startNormal


	/// <summary>
	/// Places the helicopter on puntoInicio1 and moves the #Destino1 marker; when Find returns null
	/// for #Destino1 the switch is skipped.
	/// </summary>
	public void definePosiciones(){

		auto.transform.position=GameObject.Find ("puntoInicio1").transform.position;
		auto.transform.rotation=GameObject.Find ("puntoInicio1").transform.rotation;
		// Destination follows progress: 0 and 1 pick their own end point, 2 and above reuse
		// puntoFinal3, so repeat wins keep the last mission. Once #Destino1 is reached it is hidden,
		// and after a lost life the helicopter goes on to #Destino2.
		if (GameObject.Find ("#Destino1") != null) switch (g.ejercicio6){
		case 0:
			GameObject.Find ("#Destino1").transform.position=GameObject.Find ("puntoFinal1").transform.position;
			break;
		case 1:
			GameObject.Find ("#Destino1").transform.position=GameObject.Find ("puntoFinal2").transform.position;
			break;
		default:
			GameObject.Find ("#Destino1").transform.position=GameObject.Find ("puntoFinal3").transform.position;
			break;
		}

	}


	/// <summary>
	/// Restores a playable state after a lost life. A mensajeError still above 90 here, such as the
	/// timeout code 92, plays the crash sound and picks the matching text; a wrong quiz answer
	/// arrives with mensajeError already 0, so only the mission briefing is shown.
	/// </summary>
	public  void StartReseteo(){

		if (g.mensajeError > 90) {
			GetComponent<AudioSource> ().PlayOneShot (atropello);
		}


				g.jugando = false;
				crono=300;
				inc=0;


		textpuntos.text = crono.ToString ();

		// mensajesMision runs first so its briefing is the default text that the switch below may
		// replace.
		mensajesMision ();


		// Only 91 and 92 change the text and clear the code; other values are left as they are.
		switch (g.mensajeError) {
		case 91:
			mensajeini.text = "\n\nEz daukazu bizitza gehiagorik";
			g.mensajeError = 0;
			break;
		case 92:
			mensajeini.text = "Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.";
			g.mensajeError = 0;
			break;
		default:
			break;

		}//switch


		// With no lives left the helicopter is not repositioned, and the next empiezaJuego call
		// loads the 12pruebas scene.
		if (g.vidasnivel6 == 0) {
			mensajeini.text+= "\n\nEz daukazu bizitza gehiagorik";
		}else{
			
			definePosiciones();
		}


		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");


				GameObject.Find("trenNaranja").GetComponent<Animation>().Play();


	}//start sstartReseteo




	/// <summary>
	/// Chooses the briefing by wins: 0 and 1 have their own missions and any higher count reuses
	/// the third, matching the destinations in definePosiciones. tmensaje gets the short goal, and
	/// mensajeini gets the full briefing, which is also spoken.
	/// </summary>
	public void mensajesMision(){

		if (g.ejercicio6 == 0) {
			tmensaje.text = "Zoaz autobidera.";
			mensajeini.text = "\nIstripua gertatu da autobidean!\n\nJaso zauritua eta eraman ospitalera.\n\nBost minutu dituzu.";
		}
		if (g.ejercicio6 == 1) {
			tmensaje.text = " Zoaz zentral termikora.";
			mensajeini.text = "\nZentral termikoan gas-isuria gertatu da!\n\nJaso zauritua eta eraman ospitalera.\n\nBost minutu dituzu.";
		}
		if (g.ejercicio6 > 1) {
			tmensaje.text = "Zoaz tren-geltokira.";
			mensajeini.text = "\nTransplante baterako bihotz bat iritsi da tren-geltokira!\n\nJaso eta eraman ospitalera.\n\nBost minutu dituzu.";
		}

		hablar (mensajeini.text);
	}//mensajesmision

	

		/// <summary>
		/// Checks run in a fixed order each frame. Success (80) is handled first. A code above 90
		/// ends the attempt only while g.jugando is true, and setting jugando false before starting
		/// ReseteoJuego keeps later frames from starting it again. Otherwise the quiz states take
		/// priority over the clock.
		/// </summary>
		public void Update()
		{

		if (g.mensajeError == 80) {

			
				
			GetComponent<AudioSource> ().PlayOneShot (respondeBien);

			// Progress is saved at once per player, so the next load of this scene offers the next
			// mission.
			g.ejercicio6++;// OK
			PlayerPrefs.SetInt (g.nombreJugador+"ejercicio6", g.ejercicio6);
			PlayerPrefs.Save ();

			g.jugando = false;
			g.hayPregunta = 0;
			g.mensajeError = 0;

			finalok = true;
			mensajeini.text = "\n\nZorionak! Gainditu duzu proba!";
			// Counts 1 and 2 unlock a new mission; from 3 on, the last mission repeats and no such
			// line is added.
			if (g.ejercicio6 < 3) {
				mensajeini.text += "\n\nMaila berria erabilgarri.";
			}
			basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");

		}
			if (g.mensajeError > 90 && g.jugando){
			UnityEngine.Debug.Log("Update muerte, mensajeerror="+g.mensajeError);
				g.jugando = false;
				g.hayPregunta = 0;
				StartCoroutine (ReseteoJuego ());
			} else {


				// hayPregunta 1 asks for a new quiz; controlPreguntas moves it to 2 so the quiz is
				// built only once.
				if (g.hayPregunta == 1) {
					bocadilloayuda.SetActive(false);
					controlPreguntas ();
				} else {
					if (g.hayPregunta == 2) {
						if (g.respondidoA > 0) {
							controlrespuestas ();
						}
					} else {

						if (g.jugando) {
							// Example: at 50 frames per second inc passes 1 after about 51 frames;
							// crono then drops by one and inc restarts at 0, discarding the
							// leftover fraction.
							inc += Time.deltaTime;
							if (inc > 1) {
								inc = 0;
								crono--;
								textpuntos.text = crono.ToString ();
								if (crono < 1) {
									// Reaching zero sets the timeout code; the next frame takes
									// the above-90 branch and costs a life.
									g.mensajeError = 92;
								}
							}

						}


					}
				}
			}

		}//Upodate




	/// <summary>
	/// Dismisses the message panel. After a pass it returns to the 12pruebas scene, and with no
	/// lives left it also requests that scene. Otherwise it shows the menu and help buttons, clears
	/// quiz and error state and turns play on.
	/// </summary>
	public virtual void empiezaJuego(){

		callar ();

		if (finalok) {

			SceneManager.LoadScene ("12pruebas");
			return;

		}

		if (g.vidasnivel6 == 0) {

			SceneManager.LoadScene ("12pruebas");

		}

			//MONITOR
			bmenu.SetActive (true);
			bayuda.SetActive (true);

			GameObject.Find ("baseMensajesIni").GetComponent<Animation> ().Play ("baseMensajesSalida");
			g.hayPregunta = 0;
			g.mensajeError = 0;
			g.jugando = true;
			g.margenerror = 5;

	}//empiezaJuego




		/// <summary>
		/// Builds a quiz after a failure code. Codes 28 and 29 write the failure text, the answer
		/// prompt is appended, and the whole text is spoken.
		/// </summary>
		public virtual void controlPreguntas(){

		UnityEngine.Debug.Log("controlPreguntas, error="+g.mensajeError);


			g.jugando = false;
			GetComponent<AudioSource>().PlayOneShot (sonidoError,1f);

		if (g.mensajeError == 28) {// touch terreno. no hay salida
			mensajepre.text = "HUTSEGITEA: Istripua izan duzu.";
		}
		if (g.mensajeError == 29) {//touch terreno
			mensajepre.text = "HUTSEGITEA: Azkarregi jaitsi zara eta lurraren kontra jo duzu.";
		}


		mensajepre.text +="\n\nAukeratu erantzun zuzena jarraitzeko.";
		hablar (mensajepre.text);
			// Clearing the code and setting hayPregunta to 2 makes Update wait for an answer
			// instead of calling this again.
			g.mensajeError=0;

			g.hayPregunta = 2;

			g.respondidoA = 0; // volver a contestar

			
			
			
			//======= cataloga la pregunta

			int nazar = UnityEngine.Random.Range(0, g.npreguntas);
			// nazar comes from the int overload of Random.Range, whose upper bound is excluded, so
			// it lies in 0..npreguntas-1; the same index selects the question and its three
			// answers.
			string azar = g.preguntas [nazar];
			string azar1 = g.respuestas1 [nazar];
			string azar2 = g.respuestas2 [nazar];
			string azar3 = g.respuestas3 [nazar];



			string sa = "";
			string sb = "";
			string sc = "";

		// orden is 0, 1 or 2. respuestas1 supplies the correct answer and lands in slot a, b or c,
		// and g.correcta records that slot as 1 to 3. Example: orden 2 gives a) azar3, b) azar2,
		// c) azar1 and correcta 3.
		int orden=UnityEngine.Random.Range(0, 3);
		switch(orden){
		case 0:
			sa="a) "+azar1;
			sb="b) "+azar2;
			sc="c) "+azar3;			
			g.correcta=1;
			break;
		case 1:
			sa="a) "+azar2;
			sb="b) "+azar1;
			sc="c) "+azar3;			
			g.correcta=2;
			break;
		case 2:
			sa="a) "+azar3;
			sb="b) "+azar2;
			sc="c) "+azar1;	
			g.correcta=3;
			break;
		}//swicth


			botonA.SetActive(true);
			botonB.SetActive(true);
			botonC.SetActive(true);

			 canvaspregunta.text = azar;
			 canvasrespuestas.text = sa+"\n"+sb+"\n"+sc;
			GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("basePreguntasEntrada");


			// Resets the result icon to the neutral sprite before the player answers.
			GameObject.Find("iconoPregunta").GetComponent<Image>().overrideSprite=snormal;



			// desaparecen los botones del menu. Para evitar asi que te confundas pulsando el menu en vez de una respuesta.
		bmenu.SetActive(false);	
		bayuda.SetActive(false);	



	}//controlpreguntas






	
	/// <summary>
	/// Grades the chosen button: g.respondidoA is compared with g.correcta, the buttons and texts
	/// are cleared, and reseteo records the outcome for retrasoRespuesta.
	/// </summary>
	public virtual void controlrespuestas(){

		if (g.respondidoA > 0) {


				botonA.SetActive(false);
				botonB.SetActive(false);
				botonC.SetActive(false);

				
				 canvaspregunta.text = "";
				 canvasrespuestas.text = "";


					if (g.respondidoA== g.correcta){

						
						 canvasrespuestas.text = "Erantzun zuzena";
						iconopregunta.GetComponent<Image>().overrideSprite=sbien;
						GetComponent<AudioSource> ().PlayOneShot (respondeBien,1);
						reseteo=false;

					}else{

						
						GetComponent<AudioSource> ().PlayOneShot (respondeMal,1);

						canvasrespuestas.text = "Erantzun okerra";
							
						iconopregunta.GetComponent<Image>().overrideSprite=smal;
						reseteo=true;

					}

					// Clearing both values keeps Update from grading the same answer again while
					// the delay runs; g.jugando stays false until retrasoRespuesta.
					g.respondidoA = 0;
					g.hayPregunta = 0;
						
						StartCoroutine(retrasoRespuesta());


		}//if respondido


	}//controlrespuestas




	/// <summary>
	/// The wait is 1.5 s, long enough to show the result icon.
	/// </summary>
	public virtual IEnumerator retrasoRespuesta(){

		yield return new WaitForSeconds (1.5f);


		GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("baseMensajesSalida");
		//monitor
		bmenu.SetActive(true);	
		bayuda.SetActive(true);	

		g.margenerror = 0f;
		auto.GetComponent<Rigidbody> ().useGravity = true;
		// A correct answer resumes play with the remaining time. A wrong one starts ReseteoJuego,
		// whose 0.6 s wait means the mensajeError cleared below is already 0 when StartReseteo
		// runs.
		if (!reseteo) {
			reseteo=false;
			g.jugando = true;
		}else{
			g.jugando = false;
			StartCoroutine (ReseteoJuego ());
		}


		// Drops any partial second counted before the quiz.
		inc = 0;
		textpuntos.text = crono.ToString ();

		g.mensajeError = 0;

	}//espera





	/// <summary>
	/// Takes one life after a 0.6 s pause. vidasnivel6 counts down from 3 and each value removes
	/// the matching icon (2 removes vidas3, 1 vidas2, 0 vidas1); any other value only decrements,
	/// without calling StartReseteo.
	/// </summary>
	public virtual IEnumerator ReseteoJuego(){
		g.jugando = false;



		yield return new WaitForSeconds (0.6f);
		g.vidasnivel6--;
		switch (g.vidasnivel6) {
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
			StartReseteo ();
			break;


		}


	}		//ReseteoJeugo



	/// <summary>
	/// Toggles render quality between 1 (high) and -1 (low) and stores it per player. An unset 0 is
	/// first made 1, so the first press gives -1, low. High also sets the camera far clip plane to
	/// 350, low to 200.
	/// </summary>
	public void cambioCalidad(){

			if (g.calidadRender==0) {
				g.calidadRender=1;
			}
			g.calidadRender*=-1;

			PlayerPrefs.SetInt (g.nombreJugador+"calidadRender", g.calidadRender);
			PlayerPrefs.Save ();


			if (g.calidadRender==1) {

				QualitySettings.SetQualityLevel(1,true);
				camaraprincipal.farClipPlane=350;

				tcalidad.text="Irudiaren kalitatea: altua";

			}else{
				QualitySettings.SetQualityLevel(0,false);
				camaraprincipal.farClipPlane=200;
				tcalidad.text="Irudiaren kalitatea: baxua";
			}




	}//boton Rendimiento



	

	/// <summary>
	/// Fills the help bubble with the fixed text, shows it and reads it aloud when voice is on;
	/// verNoAyuda closes it and stops speech.
	/// </summary>
	public void verAyuda(){

		string textoayuda0="<b>SALBAMENDU-HELIKOPTEROA:</b>\n\n";
		textoayuda0+="Mota horretako ibilgailuak gidatzeko prestakuntza handia eduki behar da, eta erakunde oso espezializatuek bakarrik eman ditzakete horiek erabiltzeko lizentziak.\n\n ";
		textoayuda0+="Helikopteroa oso garraiobide kutsatzailea da, funtzionatzean gasak isurtzen baititu.";
		textoayuda0+="Airean mantentzeko, motor indartsuak behar ditu; motor horiek erregai asko kontsumitzen dute, eta ingurumenerako kaltegarriak diren gas asko isurtzen dituzte.\n\n";
		textoayuda0+="Baina helikopteroa garraiobide ezin hobea da larrialdi eta erreskateetarako, suteak amatatzeko edo istripuetan berehalako laguntza emateko, adibidez. Horrelako egoeretan azkartasuna ezinbestekoa da pertsonen bizitza babesteko.";



		textoayuda.text = textoayuda0;

		bocadilloayuda.SetActive (true);


		hablar (textoayuda0);



	}//boton ayuda


	public void verNoAyuda(){

		callar ();

		bocadilloayuda.SetActive (false);


	}//verNoAyuda





		public  void volverAMenu(){

		callar ();
		SceneManager.LoadScene("12pruebas");

	}


		/// <summary>
		/// Stops any current speech before starting the new text so messages do not overlap;
		/// nothing is spoken while g.reproducirvoz is false.
		/// </summary>
		public void hablar(string texto){
			if (g.reproducirvoz) {
				WindowsVoice.theVoice.VozDetiene ();
				WindowsVoice.theVoice.VozReproduce (texto);
			}
		}//hablar



	public void callar(){
		WindowsVoice.theVoice.VozDetiene ();
	}//callar

	/// <summary>
	/// Flips the voice setting and updates the label; turning it off also stops speech already
	/// playing.
	/// </summary>
	public void invierteVoz(){
		g.reproducirvoz = !g.reproducirvoz;
		if (!g.reproducirvoz) {
			WindowsVoice.theVoice.VozDetiene ();
			tvoz.text = "aotsa: ez";
		} else {
			tvoz.text = "aotsa: bai";
		}
	}


}//class
