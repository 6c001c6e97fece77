/*
 * Drives a player bus in a driving exercise: each frame it sets the engine sound pitch from speed
 * and reads the ground under the bus with a short downward ray. It compares that surface name with
 * the last accepted one to catch traffic errors. Errors and the exercise end are reported by
 * writing to static state on g (mensajeError, hayPregunta, jugando) and by raising rigidbody drag
 * to 10 so the bus halts. Ground checks, collisions and triggers are all ignored until
 * g.margenerror, which grows by frame time while playing, reaches 5 seconds. The C key toggles
 * between the exterior and interior views.
 */
using UnityEngine;
using TMPro;

public class BusController : MonoBehaviour 
{

     private RaycastHit hit;
     public AudioClip atropello;
     private float velocidad;
     /// <summary>
     /// Starts at -1 so the call to cambioCamara in Start flips it to 1 and the exercise opens on
     /// the exterior view.
     /// </summary>
     private int flipcam=-1;
     private AudioSource misonido;
     private float mipitch;
     public Camera camaraout;
     public Camera camarain;
     public GameObject camarainterior;
     public GameObject carroceria;
     public GameObject busfrontal;
     private bool zonastop;
     /// <summary>
     /// Lowest speed seen inside a stop zone; 99 starts above any expected speed so the first
     /// sample replaces it.
     /// </summary>
     private float velocidadstop=99f;
     public GameObject destino;
     
     // Use this for initialization
     void Start () 
    {
        misonido= GetComponent<AudioSource>();
        cambioCamara();
    }
    
    // Update is called once per frame
    void Update ()
    {
    	
    	// Pitch is speed divided by 3 with a floor of 0.5: speed 6 gives pitch 2, speed 1 gives
    	// 0.33, which is raised to 0.5.
    	mipitch = velocidad/3f;
	    if (mipitch < 0.5f) 
        {
		     mipitch = 0.5f;
	    }    	
	misonido.pitch = mipitch;
	
   	if (g.jugando==false)
        {
        // When not playing, speed drops to zero and the return also skips the camera key and the
        // roll correction below.
        velocidad = 0f;
        return;
	} else {
	
		if (g.jugando==true)
		{
		
		g.margenerror += Time.deltaTime;
	   	ControlSuelos();
		velocidad = GetComponent<Rigidbody>().velocity.magnitude;
		// While inside a stop zone only the minimum speed is kept; on leaving the zone that
		// minimum decides whether the driver stopped.
		if (zonastop==true)
			if (velocidadstop > velocidad) velocidadstop=velocidad;
		}
		else
		{
			velocidad -= Time.deltaTime * 4f;
        }
    }
    
    if (velocidad<0.1f) velocidad = 0f; 
	
        if (Input.GetKeyDown(KeyCode.C))
        { cambioCamara(); }
        
	//correcion angulo camara
	Vector3 rot = camarain.transform.eulerAngles;
	// Clearing roll keeps the interior camera level when the bus tilts.
	rot.z = 0;
	camarain.transform.eulerAngles=rot;
    }
    
    
    
    public void cambioCamara ()
    {
    flipcam=flipcam*-1;
    if (flipcam==1)
        {
        carroceria.SetActive(true);
        busfrontal.SetActive(false);
        camarainterior.SetActive(false);
        camaraout.enabled=true;
	}
    if (flipcam==-1)
	{
        carroceria.SetActive(false);
        busfrontal.SetActive(true);
        camarainterior.SetActive(true);
        camaraout.enabled=false;
        }    
    
    }
    
	 public void ControlSuelos()
     {
     //Control de donde estás para saber qué stc estás haciendo 

     if (Physics.Raycast(transform.position + new Vector3(0,0.2f,0), -Vector3.up, out hit, 0.5f ))
     {
         // The ray starts 0.2 above the pivot and is 0.5 long, so only ground within 0.3 below the
         // pivot is detected.
         g.suelo = hit.transform.gameObject.name; 

         controlErrores();
          if(g.mensajeError==0)
          {
              // g.rsuelo only advances while no error is recorded, so the checks compare the
              // current surface with the last surface accepted without error.
              g.rsuelo = g.suelo;
          }
     }

     }


     public void controlErrores()
    {
        if(g.margenerror<5f){return;}
    
     // Being on a zebra crossing returns early, so none of the later surface checks run there.
     if (g.suelo == "cebraRojo") //dentro de cebra roja con izquierda en rojo
        {
        return;
        }
    if (g.suelo == "cebra") //dentro de cebra 
        {
            return;
        }
        
    if (g.suelo == "zonaStop" && g.rsuelo != "zonaStop") //dentro de zona stop
        { 
				zonastop=true;
				// Entering the zone resets the minimum so speed from an earlier zone does not
				// count.
				velocidadstop = 99f;
        }
    if (g.suelo != "zonaStop" && g.rsuelo == "zonaStop") //sales de zona stop
        {   
                zonastop=false;
		// A minimum above 0.01 means the bus never fully stopped: a minimum of 0.5 gives error 27,
		// while 0.005 passes.
		if (velocidadstop>0.01f)
		{
		g.mensajeError = 27;
                GetComponent<Rigidbody>().drag = 10f;
                g.hayPregunta = 1;
                g.jugando = false;velocidadstop=0f;
                return;
		}
        }    
       
       
    if (g.suelo == "#aceraPnivel")  //debes esperar en acera
        {   g.mensajeError = 15;
            GetComponent<Rigidbody>().drag = 10f;
            g.hayPregunta = 1;
            g.jugando = false;
        }
    
    // Only the change from asphalt straight onto a green crossing is an error, not simply standing
    // on it.
    if (g.suelo == "cebraVerde" && g.rsuelo == "asfalto") //cruzando la carretera sin verde y sin parar luces rojas
        {
        g.mensajeError = 22; //cruzando la carretera con verde sin parar luces rojas
        GetComponent<Rigidbody>().drag = 10f;
        g.hayPregunta = 1;
            g.jugando = false;
        }
        
    if (g.suelo == "cebraVerde" && g.rsuelo == "cebraRojo") //no te paras con la luz roja
        {
        g.mensajeError = 13; //Debes incorporarte a la circulación con prioridad
        GetComponent<Rigidbody>().drag = 10f;
        g.hayPregunta = 1;
            g.jugando = false;
        }

    if (g.suelo == "acera")  //sales de la carretera antes de destino
        {   g.mensajeError = 21;
            GetComponent<Rigidbody>().drag = 10f;
            g.hayPregunta = 1;
            g.jugando = false;
        }
    
	if (g.suelo=="prohibidoIn" && g.rsuelo=="prohibidoOut")
	{
		g.mensajeError = 26;
            GetComponent<Rigidbody>().drag = 10f;
            g.hayPregunta = 1;
            g.jugando = false;
	}

    }


    void OnCollisionEnter(Collision col) 
    { //control de colisiones y muertos
        if(g.margenerror<5f){return;}
        
        // Only the first four characters are matched, so an object named "#Car" plus any suffix
        // counts as a car.
        string colname = col.gameObject.name.Substring(0, 4);
        Debug.Log("colisiondo con " + colname);
           
        GetComponent<Rigidbody>().drag = 10f;

        if (colname == "#chi") 
        { 
            GetComponent<AudioSource>().PlayOneShot(atropello);

            g.mensajeError = 96; //atropello niño
            velocidad = 0f;
            // Child and train hits set hayPregunta to 9 and leave g.jugando unchanged, unlike the
            // pedestrian and car cases.
            g.hayPregunta = 9;
        }

        if (colname == "#tre") 
        {
            GetComponent<AudioSource>().PlayOneShot(atropello);
            // The train with this exact name has its animation stopped so it does not keep moving
            // after the hit.
            GameObject.Find("trenNaranja").GetComponent<Animation>().Stop();
            g.mensajeError = 98; //atropello trenes
            velocidad = 0f;
            g.hayPregunta = 9;
        }
        
        if (colname == "#Apa") 
        { 
            GetComponent<AudioSource>().PlayOneShot(atropello);

            g.mensajeError = 20; //atropello peaton
            g.hayPregunta = 1;
            velocidad = 0f;
            g.jugando = false;
        }

        if (colname == "#Car") 
        { 
            GetComponent<AudioSource>().PlayOneShot(atropello);

            g.mensajeError = 19; //atropello coche
            g.hayPregunta = 1;
            velocidad = 0f;
            g.jugando = false;
        }
    }


  void OnTriggerEnter(Collider trig) 
  {
        if(g.margenerror<5f){return;}
        
        string trigname = trig.gameObject.name;
        
        
        //Cambio de destino en ejercicio 4 y 5
        
if (g.ejercicio5==1 && trigname=="puntoMedio12") //EJERCICIO 4 
  {
  // The waypoint is destroyed so it cannot fire again, and the destination marker moves on to the
  // next point.
  Destroy(GameObject.Find("puntoMedio12"));
  destino.transform.position=GameObject.Find("puntoFinal12").transform.position;
  }

if (g.ejercicio5>1) //EJERCICIO 5 
  {
	  // Exercise 5 moves the destination through 13A, then 13B, then the final point.
	  if (trigname=="puntoMedio13A") 
		  {
		  Destroy(GameObject.Find("puntoMedio13A"));
		  destino.transform.position=GameObject.Find("puntoMedio13B").transform.position;
		  }
		  
	if (trigname=="puntoMedio13B") 
		  {
		  Destroy(GameObject.Find("puntoMedio13B"));
		  destino.transform.position=GameObject.Find("puntoFinal13").transform.position;
		  }

  }
       
  
  
  //fin de ejercicio y error de destino
      
      if (trigname=="#Destino")
      {
      g.mensajeError=80;
      Debug.Log("trigger con destino, error=" + g.mensajeError);
                GetComponent<Rigidbody>().drag = 10f;
                GetComponent<AudioSource>().Stop();
                // Reaching the destination stops the engine sound and ends play, and the return
                // skips the highway triggers below.
                g.hayPregunta=9;
                g.jugando = false;
                return;
            
        }
        
      
      
      //ejercicios 5 -autovía
      
      
      if (trigname=="#AutoviaEntrada")
      {
		// Entering the highway sets g.caballosAuto to 200, and the acceleration trigger raises it
		// to 400.
		g.caballosAuto=200f;
      }
      
      if (trigname=="#AutoviaAcelera")
      {
		g.caballosAuto=400f;
      }
        
    }

}
