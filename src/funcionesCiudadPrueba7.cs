/*
 * Runs a 180-second drive that imitates driving under alcohol. Each second raises a displayed
 * alcohol figure, and each playing frame inclinaCamara sways the camera, narrows its field of view
 * and fades in a blur image according to that figure and the elapsed time. Update does nothing
 * until empiezaJuego sets g.jugando. It then passes g.mensajeError 80 to mensajeFinal and any
 * other positive code to mensajesDeError, which costs one of five lives through decrementoVidas.
 * Running out of time or lives also ends in mensajeFinal, and juegoactivo makes the next
 * empiezaJuego call load the 12pruebas menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class funcionesCiudadPrueba7 : MonoBehaviour {
public Text tvoz;
public Text tcalidad;

	public GameObject basemensajesIni;
	public Text  mensajeini;
	public Text  tmensajeerror;


	public GameObject auto;
	
	public AudioClip respondeBien;
	public AudioClip sonidoError;
	public AudioClip atropello;

	public GameObject alcoholno;



	/// <summary>
	/// Seconds left, counting down from 180.
	/// </summary>
	int crono;
	float inc=0;


	public Text textpuntos;
	public Text textalcohol;
	/// <summary>
	/// Simulated level in mg/l, from 0 to 1.25; it multiplies every sway speed in inclinaCamara.
	/// </summary>
	float alcohol;

	public Camera camaraprincipal;

	/// <summary>
	/// True from the first start and after the end message; while it is true, empiezaJuego loads
	/// the menu scene.
	/// </summary>
	bool juegoactivo;


	/// <summary>
	/// Camera local Euler angles captured in Start; inclinaCamara overwrites x, y and z as each
	/// sway moves and writes the vector back.
	/// </summary>
	Vector3 auxC;
	/// <summary>
	/// Direction of each sway, 1 or -1: inclination on z, lateral on y, head pitch on x.
	/// </summary>
	float flipIncli,flipLate,flipCabeza;
	/// <summary>
	/// Seconds of play, used for the blur alpha.
	/// </summary>
	float cronofloat;
	/// <summary>
	/// Current turning point of each sway.
	/// </summary>
	float topeFijoLateral,topeFijoInclinacion,topeFijoCabeceo;
	/// <summary>
	/// Degrees already taken off the 60-degree field of view, up to 40.
	/// </summary>
	float decfov;
	float incLateral,incInclinacion,incCabeceo;
	/// <summary>
	/// Sway speeds for y, z and x; each grows at every turn.
	/// </summary>
	float incx,incy,incz;
	public Image borroso;

void Awake(){
		g.nprueba=7;
		g.vidasnivel7=5;

		tmensajeerror.text="";

	 }



	
void Start()
{


	if (g.calidadRender==-1) {

			QualitySettings.SetQualityLevel(0,true);  //0:Bajo  //1:Alto
			tcalidad.text="Irudiaren kalitatea: baxua";

	}else{

			QualitySettings.SetQualityLevel(1,false);
			tcalidad.text="Irudiaren kalitatea: altua";

	}

		juegoactivo=false;

		g.vidasnivel7=5;
		g.jugando = false;
		g.mensajeError = 0;
		inc=0;
		crono=180;
		cronofloat=0;
		// A small non-zero start value; the first clock tick replaces it.
		alcohol=0.001f;

		flipIncli=1;
		flipLate=-1;
		flipCabeza=1;
	

	decfov=0;


	topeFijoLateral=1;
	topeFijoInclinacion=1;
	topeFijoCabeceo=1;



	incy = 0.1f;
	incz = 0.1f;
	incx = 0.1f;


		textpuntos.text = crono.ToString ();
		textalcohol.text="0,00 mg/l";

	alcoholno.SetActive(false);

	auxC=camaraprincipal.transform.localEulerAngles;




			mensajeini.text="Trafiko-istripuen % 30 eta % 50 artean alkoholarekin eta bestelako drogekin lotuta dago. Horien kontsumoak larriki eragiten dio gidatzeko gaitasunari eta istripua izateko arriskua areagotzen du.\n\nSaia zaitez ibilbidea osatzen. Bertan, alkoholaren eta/edo beste droga psikotropiko batzuen eraginpean nola gidatzen den sentituko duzu.\n\n180 segundo dituzu.";
		hablar (mensajeini.text);


		auto.transform.position=GameObject.Find ("puntoInicio1").transform.position;
		auto.transform.rotation=GameObject.Find ("puntoInicio1").transform.rotation;

		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");


	}//Start



		/// <summary>
		/// Nothing runs until play starts. A positive code other than 80 goes to mensajesDeError
		/// before the clock step, and that path clears the code so it is handled once.
		/// </summary>
		public void Update()
		{
	if (!g.jugando) {
		return;
	}

	if (g.mensajeError == 80) {
			g.jugando = false;
			mensajeFinal ();

		}else{

			// margenerror is zeroed by mensajesDeError and empiezaJuego; once it passes 3 the
			// error text is cleared.
			if (g.margenerror > 3) {
			tmensajeerror.text = "";
			}
			if (g.mensajeError > 0) {
			mensajesDeError();
			}




		if (g.jugando) {
			inc += Time.deltaTime;
			cronofloat+=Time.deltaTime;
			inclinaCamara();
			if (inc > 1) {
				inc = 0;
				crono--;


				textpuntos.text = crono.ToString ();

				// res is the number of elapsed whole seconds. Example: crono 155 gives res 25 and
				// alcohol 25/50 = 0.50; from res 63 the value 1.26 is capped at 1.25.
				float res = 180 - crono;
				alcohol = ((res - 0) / (50-0));
				if (alcohol > 1.25f) {
					alcohol = 1.25f;
				}



					string ta = alcohol.ToString ("0.00");
					// Keeps the first four characters of the two-decimal text, such as 0.50 or
					// 1.25.
					ta = ta.Substring (0, 4);

					textalcohol.text = ta + " mg/l";

				// The warning appears once the level passes 0.25, from the 13th second (13/50 =
				// 0.26), and is not hidden again here.
				if (alcohol > 0.25f) {
					alcoholno.SetActive (true);
				}

				// The timeout uses code 92, which mensajeFinal handles as a failure above 90.
				if (crono < 1) {
					tmensajeerror.text = "Bizitza bat galdu duzu";
					g.mensajeError = 92;
					mensajeFinal ();

				}

			}



		}




	}



	
		}//Upodate




		/// <summary>
		/// Each axis swings between turning points. The value moves by deltaTime times speed times
		/// alcohol. On reaching a turning point the direction flips, the speed rises, and the next
		/// turning point takes the other sign with a magnitude one larger. Example for z starting
		/// at 0: turning points 1, -2, 3, -4 and so on up to the cap of 7 either way (5 for pitch
		/// on x).
		/// </summary>
		public void inclinaCamara(){






				// The lateral sway starts with direction -1 and a turning point of 1, so it turns
				// at once: its turning points run 0, -1, 2, -3 and so on up to 7 either way.
				if (flipLate == 1) {
					if (incLateral < topeFijoLateral) {
						incLateral += Time.deltaTime * (incy*alcohol);
						auxC.y = incLateral;
					} else {
						incy += 0.2f;
						flipLate = -1;
						topeFijoLateral = (topeFijoLateral + 1) * -1;
						if (topeFijoLateral < -7) {
							topeFijoLateral = -7;
						}

					}
				}
				if (flipLate == -1) {
					if (incLateral > topeFijoLateral) {
						incLateral -= Time.deltaTime * (incy*alcohol);
						auxC.y = incLateral;
					} else {
						incy += 0.2f;
						flipLate = 1;
						topeFijoLateral = (topeFijoLateral - 1) * -1;

						if (topeFijoLateral > 7) {
							topeFijoLateral = 7;
						}

					}
				}



	

			if (flipIncli == 1) {
				if (incInclinacion < topeFijoInclinacion) {
					incInclinacion += Time.deltaTime * (incz*alcohol);
					auxC.z = incInclinacion;
				} else {
					incz += 0.2f;
					flipIncli = -1;
					topeFijoInclinacion = (topeFijoInclinacion + 1) * -1;
					if (topeFijoInclinacion < -7) {
						topeFijoInclinacion = -7;
					}

				}
			}
			if (flipIncli == -1) {
				if (incInclinacion > topeFijoInclinacion) {
					incInclinacion -= Time.deltaTime * (incz*alcohol);
					auxC.z = incInclinacion;
				} else {
					incz += 0.2f;
					flipIncli = 1;
					topeFijoInclinacion = (topeFijoInclinacion - 1) * -1;
					if (topeFijoInclinacion > 7) {
						topeFijoInclinacion = 7;
					}

				}
			}



			// Pitch uses a smaller speed step of 0.11 and a cap of 5 either way.
			if (flipCabeza == 1) {
				if (incCabeceo < topeFijoCabeceo) {
					incCabeceo += Time.deltaTime * (incx*alcohol);
					auxC.x = incCabeceo;
				} else {
					incx += 0.11f;
					flipCabeza = -1;
					topeFijoCabeceo = (topeFijoCabeceo + 1) * -1;

					if (topeFijoCabeceo < -5) {
						topeFijoCabeceo = -5;
					}

				}
			}
			if (flipCabeza == -1) {
				if (incCabeceo > topeFijoCabeceo) {
					incCabeceo -= Time.deltaTime * (incx*alcohol);
					auxC.x = incCabeceo;
				} else {
					incx += 0.11f;
					flipCabeza = 1;
					topeFijoCabeceo = (topeFijoCabeceo - 1) * -1;

					if (topeFijoCabeceo > 5) {
						topeFijoCabeceo = 5;
					}

				}
			}//cabecea


		camaraprincipal.transform.localEulerAngles = auxC;


		// Field of view drops by 0.2 degrees per second of play, from 60 toward a floor of 20;
		// after 180 s of play it is about 24.
		if (decfov < 40) {
			decfov += Time.deltaTime * 0.2f;
			camaraprincipal.fieldOfView=(60-decfov);

				if (borroso.color.a < 1) {
					Color colorborroso = borroso.color;
					// Alpha is seconds of play divided by 100, for example 0.5 after 50 s; updates
					// stop once alpha reaches 1, at about 100 s.
					colorborroso.a = cronofloat / 100;
					borroso.color = colorborroso;
				}
		}




	}//inclinaCamara




	/// <summary>
	/// A first call starts play and sets juegoactivo; any later call, including the one that
	/// dismisses the end message, loads the menu scene through finalizaJuego.
	/// </summary>
	public virtual void empiezaJuego(){

		callar ();

		if (juegoactivo == true) {
			finalizaJuego ();
		}
		tmensajeerror.text = "GOAZEN!";
		GameObject.Find ("baseMensajesIni").GetComponent<Animation> ().Play ("baseMensajesSalida");

		g.jugando = true;
		g.margenerror = 0;
		juegoactivo = true;
	}

	public virtual void finalizaJuego(){
		juegoactivo = false;
		SceneManager.LoadScene("12pruebas");
	}//finalizaJuego


	/// <summary>
	/// Codes 30, 19 and 93 get their own text, and other codes keep the previous text; every call
	/// costs a life.
	/// </summary>
	public virtual void mensajesDeError(){
		g.margenerror=0;

		GetComponent<AudioSource>().PlayOneShot (sonidoError,1f);
		
		
		if (g.mensajeError == 30) {
			tmensajeerror.text = "Galtzadatik irten zara";

		}
		if (g.mensajeError == 19) {
			tmensajeerror.text = "Beste auto bat jo duzu";
		}
		if (g.mensajeError == 93) {
			tmensajeerror.text = "Istripua izan duzu";
		}

		hablar (tmensajeerror.text);
		decrementoVidas ();

		
	}//mensajeDeError



	
	/// <summary>
	/// Removes the icon matching the remaining lives, counting down from 5. Reaching 0 sets code 91
	/// so mensajeFinal shows the failure text; the code is then cleared so Update does not process
	/// it again.
	/// </summary>
	public void decrementoVidas(){
		
		g.vidasnivel7--;
		switch (g.vidasnivel7) {
		case 4:
			Destroy (GameObject.Find ("vidas5"));
			break;
		case 3:
			Destroy (GameObject.Find ("vidas4"));
			break;
		case 2:
			Destroy (GameObject.Find ("vidas3"));
			break;
		case 1:
			Destroy (GameObject.Find ("vidas2"));
			break;
		case 0:
			Destroy (GameObject.Find ("vidas1"));
			g.mensajeError = 91;
			break;
			
			
		}

	if (g.vidasnivel7 <1) {
		mensajeFinal ();
	}



	
		g.mensajeError = 0;
		
	}//decrementoVidas



	
	/// <summary>
	/// Ends the drive. Code 80 shows and speaks the success text; a code above 90 sets the clock
	/// display to 0 and shows the failure text; any other code only stops play. Setting juegoactivo
	/// sends the next empiezaJuego call to the menu.
	/// </summary>
	public void mensajeFinal(){
		g.jugando = false;
		juegoactivo = true;

		if (g.mensajeError == 80) {

			
			GetComponent<AudioSource> ().PlayOneShot (respondeBien);
			g.jugando = false;
			
			mensajeini.text = "Zorionak! Gainditu duzu proba!\n\nAlkohola, drogak eta gidatzea ez datoz bat. Gogoratu automobila aparkatzea dela alkoholaren eta drogen eraginpean gidatzeko modurik onena.";
			hablar (mensajeini.text);
			basemensajesIni.GetComponent<Animation> ().Play ("baseMensajesEntrada");
			
		} else {
			if (g.mensajeError > 90) {
				UnityEngine.Debug.Log("estoy en mensaje final con error: "+g.mensajeError);
				GetComponent<AudioSource> ().PlayOneShot (atropello);
				g.jugando = false;
				crono = 0;
				inc = 0;
				textpuntos.text = crono.ToString ();
				
				mensajeini.text = "Ez duzu proba osatu.\n\nAlkohola, drogak eta gidatzea ez datoz bat. Gogoratu automobila aparkatzea dela alkoholaren eta drogen eraginpean gidatzeko modurik onena.";
				hablar (mensajeini.text);
				basemensajesIni.GetComponent<Animation> ().Play ("baseMensajesEntrada");
				
				
			}
			
			
		}//else
		
		
		
	}//mensajefinal




		/// <summary>
		/// Toggles quality: an unset 0 becomes 1 and then -1. Value 1 is high with far clip 350,
		/// and -1 is low with far clip 200; the value is saved per player.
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



	public  void volverAMenu(){

		callar ();
		SceneManager.LoadScene ("12pruebas");
	}




		/// <summary>
		/// Stops current speech first so texts do not overlap; silent while g.reproducirvoz is
		/// false.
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

	public void invierteVoz(){
		g.reproducirvoz = !g.reproducirvoz;
		if (!g.reproducirvoz) {
			WindowsVoice.theVoice.VozDetiene ();
			tvoz.text = "aotsa: ez";
		} else {
			tvoz.text = "aotsa: bai";
		}
	}//invierte


}//class
