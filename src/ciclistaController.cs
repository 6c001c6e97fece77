using UnityEngine;

public class ciclistaController : MonoBehaviour
{
    public AudioClip atropello;
	RaycastHit hit;

	float velocidad;
	float velocidadstop=99;
	AudioSource misonido;
	float mipitch;
	
	bool zonastop;
	public Transform radar; public GameObject destino;

	float relojacera;

	// Start is called before the first frame update
	void Start()
    {
		misonido=GetComponent<AudioSource>();
		relojacera = 0;
    }

    // Update is called once per frame
     public void Update() 
 	{
		// Volume and pitch follow speed; pitch is floored at 0.9 so a stopped bike still sounds
		// normal.
		misonido.volume = velocidad/4;
		mipitch = velocidad/2;
		if (mipitch < 0.9f) mipitch = 0.9f;
		misonido.pitch = mipitch;
		 // Once play stops, speed is zeroed before the decay branch below, so that branch never
		 // runs from here.
		 if (!g.jugando) {
			velocidad=0;
			return;
		}
		g.pedaleando = Input.GetAxis ("Vertical") != 0;
		// While moving forward or back the collider is off so floor edges do not block the bike.
		if (Input.GetAxis ("Vertical") != 0) {
			GetComponent<Collider>().enabled = false; //desactiva box collider para no chocar con suelos
		}else{
			GetComponent<Collider>().enabled = true;
		}
		
		if (g.jugando) {
			g.margenerror	+= Time.deltaTime;
			ControlSuelos();	/// control donde estamos
		
			velocidad = GetComponent<Rigidbody>().velocity.magnitude;
			// Keeps the lowest speed seen inside a stop zone; 99 means none recorded yet.
			if (zonastop && velocidadstop>velocidad) velocidadstop=velocidad;
		}else{
			velocidad-= Time.deltaTime*4;
		}
		if (velocidad<0.1f) velocidad=0;
	}

 	  public void ControlSuelos() {
		if (Physics.Raycast(radar.position, -Vector3.up, out hit, 0.5f) ) {
			if (hit.collider.isTrigger) {
				g.suelo = hit.transform.gameObject.name;
			}else{
				g.suelo = hit.transform.gameObject.name;
			}
		    
		    controlErrores();
			// rsuelo is the previous ground and stops updating once an error is set, so checks
			// compare old and new zone.
			if (g.mensajeError==0)g.rsuelo = g.suelo;
		}
	}

   public void controlErrores() {
   		// Errors are ignored for the first 3.5 seconds of margin time.
   		if (g.margenerror < 3.5f) return; //no considera errores hasta estabilizarse.
		if (g.suelo !="acera") relojacera=0;
		if (g.suelo=="#aceraPnivel") {
		 	
		 	g.mensajeError=15;
		}
		if (g.suelo=="acera") {
			relojacera += Time.deltaTime;
		 	// More than 2 seconds on the sidewalk counts as riding on it, e.g. 130 frames at 60
		 	// fps.
		 	if (relojacera > 2) {
		 		g.mensajeError=21;
				relojacera=0;
		 	}
		}
		// Entering a stop zone resets the minimum speed.
		if (g.suelo=="zonaStop" && g.rsuelo !="zonaStop") { 	
			//si entra en zonaStop se ponen todas las bases de control
			zonastop=true;
			velocidadstop=99;
		}

		// On leaving, a minimum above 0.01 means the rider never fully stopped.
		if (g.suelo!="zonaStop" && g.rsuelo =="zonaStop") { 	
			zonastop=false;
			if (velocidadstop>0.01f) {
				g.mensajeError=27; // no step stop
				GetComponent<Rigidbody>().drag=10;
				g.hayPregunta = 1;
				g.jugando=false;
			}
		}

		 if (g.rsuelo=="acera") {
		 	if (g.suelo=="cebraRojo" || g.suelo=="cebraVerde") {
		 		g.mensajeError=24; // por dentro de cebra no se puede
		 	}
		 }

		 if (g.rsuelo=="acera" && g.suelo=="cebraAzul"  ) {
		 	g.mensajeError=23; // por dentro de cebra
		 }		 
		 if (g.rsuelo=="asfalto" && g.suelo=="cebraVerde"  ) {
		 	g.mensajeError=22; // por dentro de cebra no se puede
		 }
		 if (g.suelo=="cebra" & g.rsuelo=="acera" ) {
		 	g.mensajeError=24; // por fuera de cebra
		 }		 
		 if (g.suelo=="cebraLila" & g.rsuelo=="acera" ) {
		 	g.mensajeError=25; // por fuera de cebra
		 }
		 if (g.suelo=="prohibidoIn" && g.rsuelo=="prohibidoOut"   ) {
		 	g.mensajeError=26; // por no estar en zona prohibida
		 }

		 // A fault of the ride (the scene's own codes start at 91) ends it, re-enables the collider and brakes with high drag.
		 if (g.mensajeError>0 && g.mensajeError<91) {
		 	GetComponent<Collider>().enabled=true;
			velocidad=0;
			GetComponent<Rigidbody>().drag=10;
			g.hayPregunta = 1;
			g.jugando=false;
		}
	}
	
	void OnCollisionEnter(Collision col) {
		if (g.margenerror < 3.5f) return; //no considera errores hasta estabilizarse.

		// Substring(0,4) throws if an obstacle name is shorter than four characters.
		string obstaculo=col.gameObject.transform.name.Substring(0,4);
		// Hitting a child counts only while pedalling.
		if ( obstaculo == "#chi" && g.pedaleando==true) {
	 		g.mensajeError=18;
			GetComponent<Rigidbody>().drag=10;
			GetComponent<Collider>().enabled=true;
			velocidad=0;
			misonido.volume=0;
			g.hayPregunta = 1;
			g.jugando=false;
			return;
		}
		if (obstaculo == "#Car") {
			GetComponent<AudioSource>().PlayOneShot(atropello);
	 		g.mensajeError=19;
			GetComponent<Rigidbody>().drag=10;
			GetComponent<Collider>().enabled=true;
			velocidad=0;
			misonido.volume=0;
			g.hayPregunta = 1;
			g.jugando=false;
			return;
		}

		
		if (obstaculo == "#Apa") {
			GetComponent<AudioSource>().PlayOneShot(atropello);
	 		g.mensajeError=20;
			GetComponent<Rigidbody>().drag=10;
			GetComponent<Collider>().enabled=true;
			g.hayPregunta = 1;
			g.jugando=false;
			return;
		}
		if (obstaculo == "#tre") {
			GetComponent<AudioSource>().PlayOneShot(atropello);
			// Stops the train animation so it stays on the crash site; hayPregunta 9 sets a
			// different follow-up than the usual 1.
			GameObject.Find("trenNaranja").GetComponent<Animation>().Stop();
			GetComponent<Rigidbody>().drag=10;
			GetComponent<Collider>().enabled=true;
			velocidad=0;
			misonido.volume=0;
			g.mensajeError=98;
			g.hayPregunta = 9;
			return;
		}		
	}


	void OnTriggerEnter(Collider trig) {
		if (g.margenerror < 3.5f) return; //no considera errores hasta estabilizarse.

		string trigname = trig.gameObject.name;
		// Midpoints move the destination marker along the route for each exercise; each is
		// destroyed so it fires once.
		if (g.ejercicio2==1 && trigname=="puntoMedio12") {
			Destroy(GameObject.Find("puntoMedio12") );
			destino.transform.position = GameObject.Find("puntoFinal12").transform.position;
		}
		if (g.ejercicio2>1 && trigname=="puntoMedio13A") {
			Destroy(GameObject.Find("puntoMedio13A") );
			destino.transform.position = GameObject.Find("puntoMedio13B").transform.position;
		}
		if (g.ejercicio2>1 && trigname=="puntoMedio13B") {
			Destroy(GameObject.Find("puntoMedio13B") );
			destino.transform.position = GameObject.Find("puntoFinal13").transform.position;
		}



		// Reaching the destination is a success code, not a mistake, and silences the bike.
		if (trigname=="#Destino") {
			g.mensajeError=80; //visited ok
			GetComponent<Rigidbody>().drag=10;
			GetComponent<Collider>().enabled=true;
			velocidad=0;
			misonido.volume=0;
			GetComponent<Rigidbody>().angularDrag=10;
			GetComponent<AudioSource>().Stop();  //para el sonido que no se oiga mas
			g.hayPregunta = 9;
			g.jugando=false;
			return;
		}
		if (trigname=="#AUtoviaEntrada") {
			g.mensajeError=17;
			GetComponent<Rigidbody>().drag=10;
			GetComponent<Collider>().enabled=true;
			velocidad=0;
			misonido.volume=0;
			g.hayPregunta = 1;
			g.jugando=false;
			return;
		}
		// Crossing the tracks raises error 14 without setting jugando to false here.
		if (trigname=="#Vias") {
			GetComponent<Rigidbody>().drag=10;
			GetComponent<Collider>().enabled=true;
			velocidad=0;
			misonido.volume=0;
			g.mensajeError=14;
			g.hayPregunta = 1;
			return;
		}

	}


}
