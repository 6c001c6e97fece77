using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System.Runtime.InteropServices;



public class funcionesCiudadPrueba1 : MonoBehaviour
{

	public Text tvoz;
	public Text tcalidad;

	public GameObject bocadilloayuda;
	public Text textoayuda;


	public GameObject basemensajesIni;
	public GameObject basemensajesPreguntas;

	public Text mensajeini;
	public Text mensajepre;

	public GameObject peaton;
	public Text canvaspregunta;	
	public Text canvasrespuestas;
	public GameObject botonA, botonB, botonC;

	public GameObject bayuda, bmenu;
	public AudioClip respondeBien;
	public AudioClip respondeMal;
	public AudioClip sonidoError;
	public AudioClip atropello;
	public Sprite sbien;
	public Sprite smal;
	public Sprite snormal;
	public GameObject iconopregunta;
	bool reseteo;

	int crono;
	float inc;
	public Text textpuntos;
	public Camera camaraprincipal;
	bool finalok;
	public GameObject destino;

	private void Awake() {
		g.nprueba=1;
		finalok=false;
		g.ejercicio1=PlayerPrefs.GetInt(g.nombreJugador+"ejercicio1");
		g.vidasnivel1=3;
	}


	void Start () {
		bocadilloayuda.SetActive(false);

		if(g.calidadRender==-1){
			QualitySettings.SetQualityLevel(0, true);
			tcalidad.text="Irudiaren kalitatea: baxua";
		}
		else{			
			QualitySettings.SetQualityLevel(1, false);
			tcalidad.text="Irudiaren kalitatea: altua";
		}

		if(g.ejercicio1>0)GameObject.Find("estrella1").GetComponent<Image>().color=new Color(1.0f,1.0f,1.0f,1.0f);
		if(g.ejercicio1>1)GameObject.Find("estrella2").GetComponent<Image>().color=new Color(1.0f,1.0f,1.0f,1.0f);
		if(g.ejercicio1>2)GameObject.Find("estrella3").GetComponent<Image>().color=new Color(1.0f,1.0f,1.0f,1.0f);

		StartNormal();
	}

	public void StartNormal() {
		g.jugando=false;
		crono=300;
		inc=0;
		textpuntos.text=crono.ToString();
		g.mensajeError = 0;
		mensajesMision ();
		definePosiciones ();
		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
	}

	public void definePosiciones() {
		switch(g.ejercicio1){
		case 0:
			peaton.transform.position =GameObject.Find("puntoInicio11").transform.position;
			peaton.transform.rotation =GameObject.Find("puntoInicio11").transform.rotation;
			destino.transform.position =GameObject.Find("puntoFinal11").transform.position;
			Destroy(GameObject.Find("puntoInicio12"));
			Destroy(GameObject.Find("puntoFinal12"));
			Destroy(GameObject.Find("puntoMedio12"));
			Destroy(GameObject.Find("puntoInicio13"));
			Destroy(GameObject.Find("puntoFinal13"));
			Destroy(GameObject.Find("puntoMedio13A"));
			Destroy(GameObject.Find("puntoMedio13B"));
			break;	
		case 1:
			peaton.transform.position =GameObject.Find("puntoInicio12").transform.position;
			peaton.transform.rotation =GameObject.Find("puntoInicio12").transform.rotation;
			if(GameObject.Find("puntoMedio12"))destino.transform.position =GameObject.Find("puntoMedio12").transform.position;
			Destroy(GameObject.Find("puntoInicio11"));
			Destroy(GameObject.Find("puntoFinal11"));
			Destroy(GameObject.Find("puntoInicio13"));
			Destroy(GameObject.Find("puntoFinal13"));
			Destroy(GameObject.Find("puntoMedio13A"));
			Destroy(GameObject.Find("puntoMedio13B"));
			break;		
		default:
			peaton.transform.position =GameObject.Find("puntoInicio13").transform.position;
			peaton.transform.rotation =GameObject.Find("puntoInicio13").transform.rotation;
			if(GameObject.Find("puntoMedio13A"))destino.transform.position =GameObject.Find("puntoMedio13A").transform.position;
			Destroy(GameObject.Find("puntoInicio11"));
			Destroy(GameObject.Find("puntoFinal11"));
			Destroy(GameObject.Find("puntoInicio12"));
			Destroy(GameObject.Find("puntoFinal12"));
			Destroy(GameObject.Find("puntoMedio12"));
			break;	
		}
	}

	public void StartReseteo() {
		if(g.mensajeError>90)GetComponent<AudioSource>().PlayOneShot(atropello);
		g.jugando=false;
		crono=300;
		inc=0;
		textpuntos.text=crono.ToString();
		mensajesMision();
		switch(g.mensajeError){
		case 91: //sin vidas
			mensajeini.text="\n\nEz daukazu bizitza gehiagorik; \n\nkomeni zaizu gida didaktikoa berrikustea.";;
			g.mensajeError = 0;
			break;
		case 92://sin tiempo
			mensajeini.text="Denbora amaitu zaizu;\n\nbizitza bat galdu duzu.";
			g.mensajeError = 0;
			break;
		case 97: //atropello
			mensajeini.text="Ibilgailu batek harrapatu zaitu!\n\nSemafororik gabeko oinezkoen pasabide batean lehentasuna izan arren, bi aldeetara begiratu behar duzu gurutzatu aurretik eta kontu handiz ibili behar duzu.\n\nBizitza bat galdu duzu.";;
			g.mensajeError = 0;
			break;
		case 98: //tren naranja
			mensajeini.text="Trenak harrapatu zaitu; ea zorte hobea duzun hurrengoan! \n\nBizitza bat galdu duzu.";;
			g.mensajeError = 0;
			break;
		case 99: //atropello
			mensajeini.text="Ibilgailu batek harrapatu zaitu; ea zorte hobea duzun hurrengoan!\n\nBizitza bat galdu duzu.";;
			g.mensajeError = 0;
			break;
		}
		if(g.vidasnivel1>0)definePosiciones();
		basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
		GameObject.Find("trenNaranja").GetComponent<Animation>().Play();
	}

	public void mensajesMision() {
		if (g.ejercicio1 == 0) {
			mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		}
		if (g.ejercicio1 == 1) {
			mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\nBaina, lehenik, erosi opari bat zure lagunari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		}
		if (g.ejercicio1 >1) {
			mensajeini.text = "Ospitalean dagoen zure laguna bisitatu nahi duzu. Bisita ordutegia bost minutu barru amaitzen da; mugi zaitez!\nBaina, lehenik, erosi bi opari zure lagunari.\n\nZure gainean dagoen gezi horiak helmuga zein norabidetan dagoen adierazten du.\nEkintza oker bat egiten baduzu eta galderari ondo erantzuten badiozu, hiru segundo dituzu zuzentzeko. Gaizki erantzuten baduzu, bizitza bat galduko duzu.";
		}
		hablar (mensajeini.text);
	}


	public void Update () {
		if(g.mensajeError==80){
			GetComponent<AudioSource>().PlayOneShot(respondeBien);
			if(g.ejercicio1<3){
				g.ejercicio1++;			
				PlayerPrefs.SetInt(g.nombreJugador+"ejercicio1",g.ejercicio1);
				PlayerPrefs.Save();
			}
			g.jugando=false;
			g.hayPregunta = 0;
			g.mensajeError = 0;
			finalok=true;
			mensajeini.text="\n\nZorionak! Gainditu duzu proba!";
			if(g.ejercicio1<3)mensajeini.text+="\n\nMaila berria erabilgarri.";
			basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
		}

		if(g.mensajeError>90 && g.jugando){ //reseteo
			g.jugando=false;
			g.hayPregunta = 0;
				StartCoroutine(ReseteoJuego());
		} else if (g.hayPregunta == 1) {
			bocadilloayuda.SetActive(false);
			controlPreguntas ();
		}else if (g.hayPregunta == 2) {
			if (g.respondidoA > 0)
				controlRespuestas ();
		} else if (g.jugando) {
			inc+=Time.deltaTime;
			if(inc>1f){
				inc=0f;
				crono--;
				textpuntos.text=crono.ToString();
				if(crono<1) g.mensajeError=92;
			}
		}
	}

	public virtual void empiezaJuego() {
		callar();
		if (finalok) {
			SceneManager.LoadScene ("12pruebas");
			return;
		}
		if(g.vidasnivel1==0){
			SceneManager.LoadScene("12pruebas");
			return;
		}
		bmenu.SetActive (true);
		bayuda.SetActive (true);
		GameObject.Find ("baseMensajesIni").GetComponent<Animation> ().Play ("baseMensajesSalida");
		g.hayPregunta = 0;
		g.mensajeError = 0;
		g.jugando = true;
		g.margenerror = 5;
	}

	public virtual void controlPreguntas() {
		g.jugando = false;
		GetComponent<AudioSource>().PlayOneShot(sonidoError,1);
		if(g.mensajeError==11) mensajepre.text="HUTSEGITEA: Ez duzu kalea oinezkoen pasabidetik gurutzatu.";
		if(g.mensajeError==12) mensajepre.text="HUTSEGITEA: Kalea gurutzatzen ari zara semaforoa gorri dagoela.";
		if(g.mensajeError==13) mensajepre.text="HUTSEGITEA: Denbora asko eman duzu oinezkoen pasabidea zeharkatzeko.";		
		if(g.mensajeError==14) mensajepre.text="HUTSEGITEA: Ez da inoiz trenbidetik zeharkatu behar.";
		if(g.mensajeError==15) mensajepre.text="HUTSEGITEA: Ez da trenbide-pasagune bat zeharkatu behar barrerak jaitsita baditu.";		
		if(g.mensajeError==16) mensajepre.text="HUTSEGITEA: Ez ibili espaloiaren ertzetik; ibilgailu batek harrapatu zaitzake.";
		if(g.mensajeError==17) mensajepre.text="HUTSEGITEA: Oinezkoak, txirrindulariak eta MPIak ezin dira autobia edo autobideetatik ibili.";
		if(g.mensajeError==32) mensajepre.text="HUTSEGITEA: Oinezkoek bidegorriak errespetatu behar dituzte.";
		mensajepre.text+="\n\nAukeratu erantzun zuzena jarraitzeko.";
		hablar(mensajepre.text);
		g.mensajeError = 0;
		g.hayPregunta = 2;
		g.respondidoA = 0;
		int nP;
		nP=Random.Range(0, 23);
		string pregunta=g.preguntas[nP];
		string respuesta1=g.respuestas1[nP];
		string respuesta2=g.respuestas2[nP];
		string respuesta3=g.respuestas3[nP];
		string rA="";
		string rB="";
		string rC="";


				switch (Random.Range(0, 3)) {
				case 0:
					rA="a) "+respuesta1;
					rB="b) "+respuesta2;
					rC="c) "+respuesta3;
					g.correcta = 1;
					break;
				case 1:
					rA="a) "+respuesta2;
					rB="b) "+respuesta1;
					rC="c) "+respuesta3;
					g.correcta = 2;
					break;
				case 2:
					rA="a) "+respuesta3;
					rB="b) "+respuesta2;
					rC="c) "+respuesta1;
					g.correcta = 3;
					break;
				}
		botonA.SetActive(true);
		botonB.SetActive(true);
		botonC.SetActive(true);
		canvaspregunta.text=pregunta;
		canvasrespuestas.text = rA+"\n"+rB+"\n"+rC;
		GameObject.Find ("baseMensajesPreg").GetComponent<Animation>().Play("basePreguntasEntrada");
		bmenu.SetActive (false);
		bayuda.SetActive (false);
	}

	public virtual void controlRespuestas(){
		if (g.respondidoA > 0) {
			botonA.SetActive(false);
			botonB.SetActive(false);
			botonC.SetActive(false);
			canvaspregunta.text = "";
			canvasrespuestas.text = "";
			if (g.respondidoA == g.correcta) {
				Debug.Log("respondico bien");
				canvasrespuestas.text="Erantzun zuzena";
				iconopregunta.GetComponent<Image>().overrideSprite=sbien;
				GetComponent<AudioSource>().PlayOneShot(respondeBien,1.0f);
				reseteo=false;
			} else {
				Debug.Log("respondico mal");
				canvasrespuestas.text="Erantzun okerra";
				iconopregunta.GetComponent<Image>().overrideSprite=smal;
				GetComponent<AudioSource>().PlayOneShot(respondeMal,1.0f);
				reseteo=true;
			}
			g.respondidoA = 0;
			g.hayPregunta = 0;
			StartCoroutine(retrasoRespuesta());


		}
	}

	public virtual IEnumerator retrasoRespuesta() {
		yield return new WaitForSeconds (1.5f);
			GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("baseMensajesSalida");
			bmenu.SetActive (true);
			bayuda.SetActive (true);
			g.margenerror=0;
			if(reseteo){
				g.jugando=false;
				StartCoroutine (ReseteoJuego ());
			}else{
				reseteo=false;
				g.jugando=true;
			}
			inc=0;
			textpuntos.text=crono.ToString();
			g.mensajeError=0;
	}

	public virtual IEnumerator ReseteoJuego() {
		g.jugando=false;
		yield return new WaitForSeconds(0.6f);
		g.vidasnivel1--;

		switch(g.vidasnivel1){
		case 2:
			Destroy (GameObject.Find ("vidas3"));
			StartReseteo();
			break;
		case 1:
			Destroy (GameObject.Find ("vidas2"));
			StartReseteo();
			break;
		case 0:
			Destroy (GameObject.Find ("vidas1"));
			g.mensajeError = 91;
			StartReseteo();
			break;
		}
		
	}

	public void cambioCalidad() {
		
		if(g.calidadRender == 0)g.calidadRender=1;
		g.calidadRender*=-1;
		PlayerPrefs.SetInt(g.nombreJugador+"calidadRender",g.calidadRender);
		PlayerPrefs.Save();

		if(g.calidadRender==1){
			QualitySettings.SetQualityLevel(1, true);
			camaraprincipal.farClipPlane = 350;
			tcalidad.text="Irudiaren kalitatea: altua";
		}
		else {			
			QualitySettings.SetQualityLevel(0, false);
			camaraprincipal.farClipPlane = 200;
			tcalidad.text="Irudiaren kalitatea: baxua";

		}	

	}

	public void verAyuda() {

		string oparia="<b>OINEZKOA:</b>\n\nOinezkoek beraientzat gordetako lekuetatik zirkulatu behar dute, hala nola espaloietatik, oinezkoen guneetatik eta parkeetatik. Ezin dute debekatuta dauden lekuetatik zirkulatu, hala nola kalearen erditik, autobideetatik eta autobietatik. \n\nKalea lekurik seguruenetik zeharkatu behar da beti, hala nola semaforoek erregulatutako oinezkoen pasabideetatik eta zebra-bideetatik. Horrelakorik ez badago, ikuspen handiena duten lekuak aukeratuko dira, adibidez izkinak, eta aparkatutako ibilgailuen artean gurutzatzea saihestuko da beti (batez ere autobusak badira), gidariak ezin baitira gure presentziaz ohartu. \n\nKalea gurutzatzean, lehentasuna eduki arren, gurutzatu aurretik ziurtatu behar dugu ibilgailuak gelditu egin direla. Zuzen egingo dugu, oinezkoen pasabidearen marren gainetik eta azkar, pasabidearen erdian gelditu gabe.\n\nSemafororik ez badago edo autoak bi norabideetatik etor badaitezke, gurutzatu aurretik bi aldeetara begiratu behar dugu, guretzat arriskurik ez dagoela ziurtatzeko. \n\nSemaforoa oinezkoentzat gorri badago, ez dugu gurutzatu behar. Semaforoa berde badago eta gurutzatzen ari garenean keinuka hasten bada, azkarrago ibili beharko dugu. Semaforoa berde badago eta gurutzatu aurretik hasten bada keinuka, berriro berde jarri arte itxaron behar dugu.";
		textoayuda.text=oparia;
		bocadilloayuda.SetActive(true);
		hablar(oparia);
			
	}

	public void verNoAyuda() {
		callar();
		bocadilloayuda.SetActive(false);
	}

	public void volverAMenu() {
		callar();
		SceneManager.LoadScene("12pruebas");
	}

	public void hablar(string texto){
		#if UNITY_WEBGL
		hablarTodo (texto);
		#else
		if(g.reproducirvoz){
			WindowsVoice.theVoice.VozDetiene();
			WindowsVoice.theVoice.VozReproduce(texto);
		}
		#endif
	}

	#if UNITY_WEBGL
	[DllImport("__Internal")]
	private static extern void hablarTodo(string texto);
	#endif

	public void callar(){
		#if UNITY_WEBGL
		callarTodo ();
		#else
		WindowsVoice.theVoice.VozDetiene();
		#endif
	}

	#if UNITY_WEBGL
	[DllImport("__Internal")]
	
	private static extern void callarTodo();	
	#endif

	public void invierteVoz(){
		#if UNITY_WEBGL
		invierteVozJS ();
		#else
		g.reproducirvoz=!g.reproducirvoz;
		if(!g.reproducirvoz){
			WindowsVoice.theVoice.VozDetiene();
			tvoz.text="aotsa: ez";
		}
		else tvoz.text="aotsa: bai";
		#endif
	}

	#if UNITY_WEBGL
	[DllImport("__Internal")]
	
	private static extern void invierteVozJS();	
	#endif

}
