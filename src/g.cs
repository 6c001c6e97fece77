/*
 * Holds static game state shared by the scene scripts, such as the player name, lives and win
 * counts per level, play and error flags, and the quiz data, and loads that quiz data from text
 * files. Start sets the frame rate, loads the questions and answers, and removes the title canvas
 * after a delay. Line i of galderak.txt pairs with line i of each answer file, and the scenes
 * treat the first answer file as the correct one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;   
using UnityEngine.UI;

using System.Diagnostics;
using System.IO; 
using System.Collections;



public class g : MonoBehaviour {


	public static string nombreJugador;
	public static int pantalla;
	/// <summary>
	/// Quiz state read by the scenes: 1 asks for a quiz, 2 waits for an answer, 0 means none.
	/// </summary>
	public static int hayPregunta;
	public static int  characterSelected;

	public Text tmensaje;
	public static float margenerror=0;
	public static int nprueba;
	public static bool jugando;
	/// <summary>
	/// -1 means low quality and 1 high; it stays 0 until set.
	/// </summary>
	public static int calidadRender;
	/// <summary>
	/// Event code read by the scenes: 80 means the goal was reached, and values above 90 end an
	/// attempt.
	/// </summary>
	public static int mensajeError;
	/// <summary>
	/// Chosen answer slot, 1 to 3; 0 means no answer yet.
	/// </summary>
	public static int respondidoA;



	public static int  npantalla;
	public static int  ntotalpantallas;

	public static int botonSeleccionado;
	public static float rotacionCocheA;
	public static int estado;



	public static string suelo;
	public static string rsuelo;

	public static float caballosAuto=200;
	public static int vidasnivel1,vidasnivel2,vidasnivel3,vidasnivel4,vidasnivel5,vidasnivel6,vidasnivel7;
	public static bool pedaleando;


	public static int ejercicio1;
	public static int ejercicio2;
	public static int ejercicio3;
	public static int ejercicio4;
	public static int ejercicio5;
	public static int ejercicio6;


// preguntas

	public static string[] preguntas, respuestas1, respuestas2,respuestas3; 
	public static int indicep;
	public static int indicer;
	/// <summary>
	/// Number of question lines read; stays 0 if the questions file is missing.
	/// </summary>
	public static int npreguntas;
	/// <summary>
	/// Slot, 1 to 3, that holds the correct answer of the current quiz.
	/// </summary>
	public static int correcta;
	string path;


	int nrespuestas1;
	int nrespuestas2;
	int nrespuestas3;



	
	public static bool reproducirvoz=false;

	bool mierror;

	void Start () {

       Application.targetFrameRate = 50;

		
		cargaPreguntas ();


		pantalla = 0;



		StartCoroutine (retrasoTitulo());
}

	
	public virtual IEnumerator retrasoTitulo(){

		// The title canvas stays 3.5 s.
		yield return new WaitForSeconds (3.5f);

		Destroy(GameObject.Find("CANVAS_TITULO"));


	}//retrasoTitulo


	public void cargaPreguntas(){

		UnityEngine.Debug.Log ("carga preguntas");

		// The default 100-entry arrays stay in place for any file that is missing, since each
		// loader returns before replacing them.
		preguntas=new string[100];
		respuestas1=new string[100];
		respuestas2=new string[100];
		respuestas3=new string[100];


		indicep=0;
		indicer=0;

		capturaPath ();
		descomponePreguntas();
		descomponeRespuestas();



	}//cargaPreguntas

	public void capturaPath(){
		path = Application.dataPath;



		// A macOS player's data folder sits inside the app bundle, so two levels up reaches the
		// folder holding the app; a Windows player's data folder sits beside the executable, one
		// level up. Other platforms, including the editor, use the data path as is.
		if (Application.platform == RuntimePlatform.OSXPlayer) { 
			path = path + "/../../";
		

		}else{

			if (Application.platform ==RuntimePlatform.WindowsPlayer) { 

				path = path + "/../";



			}
		}//else

	}//capturaPath



	public virtual void descomponePreguntas(){

		string texto;

		texto=path+"/Datuak/galderak.txt";

		if (!System.IO.File.Exists (texto)) {
			tmensaje.text = "Ez da fitxategia aurkitu: "+texto;

			return;
		}
		
		// Each line is one question, and the line count becomes npreguntas.
		preguntas = System.IO.File.ReadAllLines (texto);
              npreguntas=preguntas.Length;

		UnityEngine.Debug.Log ("ultimo indice preguntas="+npreguntas);

	}//descomponePreguntas

	/// <summary>
	/// Loads the correct-answer file, then the two wrong-answer files; a missing file stops loading
	/// at that point and shows its path. When all three load, their line counts must equal
	/// npreguntas, otherwise a message is shown and mierror is set.
	/// </summary>
	public virtual void descomponeRespuestas(){

		string texto;

		texto=path+"/Datuak/erantzunak_ok.txt";

		if (!System.IO.File.Exists (texto)) {
			tmensaje.text = "Ez da fitxategia aurkitu: "+texto;
			return;
		}

		respuestas1 = System.IO.File.ReadAllLines (texto);
		nrespuestas1=respuestas1.Length;


		UnityEngine.Debug.Log ("ultimo indice respuestas1="+nrespuestas1);




		texto=path+"/Datuak/erantzunak_ez1.txt";

		if (!System.IO.File.Exists (texto)) {
			tmensaje.text = "Ez da fitxategia aurkitu: "+texto;
			return;
		}
		
		respuestas2 = System.IO.File.ReadAllLines (texto);
		nrespuestas2=respuestas2.Length;
		UnityEngine.Debug.Log ("ultimo indice respuestas2="+nrespuestas2);


		texto=path+"/Datuak/erantzunak_ez2.txt";

		if (!System.IO.File.Exists (texto)) {
			tmensaje.text = "Ez da fitxategia aurkitu: "+texto;
			return;
		}
		
		respuestas3 = System.IO.File.ReadAllLines (texto);
		nrespuestas3=respuestas3.Length;


		UnityEngine.Debug.Log ("ultimo indice respuestas3="+nrespuestas3);


		mierror = false;

		if(npreguntas != nrespuestas1 || npreguntas!=nrespuestas2 || npreguntas!= nrespuestas3) { 
			
			tmensaje.text="Galdera eta erantzun kopurua ez da berbera.";
			mierror=true;
			

		}//if control



	}//descomponeRespuestas




}//class g
