/*
 * Referees a driving exercise. While g.jugando is true it reads the surface under the car,
 * measures speed and records rule breaks, collisions and checkpoints in the shared g fields. A
 * break writes a code to g.mensajeError, sets g.hayPregunta, usually raises Rigidbody drag to 10
 * and clears g.jugando, which halts further checks. g.margenerror adds up play time, and every
 * check waits until it reaches 5 seconds. It also toggles outside and inside views and ties engine
 * pitch to speed.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
    public Camera camaraout;
    public Camera camarain;
    public GameObject camarainterior;
    public GameObject carroceria;
    /// <summary>
    /// Starts at -1 so that the cambioCamara call in Start flips it to 1, the outside view.
    /// </summary>
    int flipcam = -1;

    RaycastHit hit;
    public AudioClip atropello;

    float velocidad;
    AudioSource misonido;
    float mipitch;

    bool zonastop;
    /// <summary>
    /// Holds the lowest speed seen inside a stop zone; 99 means nothing has been recorded yet.
    /// </summary>
    float velocidadstop = 99;

    public GameObject destino;


    void Start()
    {
        misonido = GetComponent<AudioSource>();

        cambioCamara();
        
    }

    void Update()
    {
        // Pitch is speed divided by 3, floored at 0.5. At 6 units/s the pitch is 2; anything under
        // 1.5 gives 0.5. This uses last frame's velocidad.
        mipitch = velocidad/3;
        if (mipitch < 0.5f) mipitch = 0.5f;
        misonido.pitch = mipitch;

        
        // When play has stopped, speed is zeroed and the rest of Update is skipped, including the
        // C key and the roll fix.
        if (!g.jugando){
            velocidad = 0;
            return;
        }
        else if (g.jugando){
            
            // This play-time counter gives the 5-second grace that controlErrores,
            // OnCollisionEnter and OnTriggerEnter all wait for.
            g.margenerror += Time.deltaTime;
            ControlSuelos();
        velocidad = GetComponent<Rigidbody>().velocity.magnitude;

            // Tracks the minimum speed only while inside a stop zone. It uses the raw speed,
            // before the 0.1 cut-off below.
            if (zonastop && velocidadstop> velocidad){
                velocidadstop = velocidad;
            }

        }

            
            // Speeds under 0.1 count as standing still, which also sets the pitch floor.
            if (velocidad < 0.1f){
                velocidad = 0;
            }


        //camaras

        if (Input.GetKeyDown(KeyCode.C))
          {
            cambioCamara();
          }

          
        // Clears the inside camera's roll so it stays level when the car tilts.
        Vector3 tempvector3 = camarain.transform.eulerAngles;
        tempvector3.z = 0;
        camarain.transform.eulerAngles = tempvector3;
            
  

    }  //update


    /// <summary>
    /// Each call toggles the view. On 1 it shows the body, hides the interior object and enables
    /// the outside camera; on -1 it does the reverse. camarain itself is not toggled here.
    /// </summary>
    public void cambioCamara(){
        flipcam *= -1;

        if (flipcam == 1){
            carroceria.SetActive(true);
            camarainterior.SetActive(false);
            camaraout.enabled = true;
        }
        else{
            carroceria.SetActive(false);
            camarainterior.SetActive(true);
             camaraout.enabled = false;
        }




    }


    public void ControlSuelos(){

        
        // The ray starts 0.2 above the car's origin and runs 0.5 down, so it finds ground up to
        // 0.3 below the origin.
        if (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), -Vector3.up, out hit, 0.5f)){

          
            // A surface is identified by the name of the object it belongs to.
            g.suelo = hit.transform.gameObject.name;
            controlErrores();

            
             // rsuelo keeps the surface from the last frame that had no error code. controlErrores
             // therefore compares the new surface with the old one, and rsuelo freezes once an
             // error code is set.
             if (g.mensajeError == 0){
             g.rsuelo = g.suelo;
            }

        }

    }///ControlSuelos


    public void controlErrores(){

        if (g.margenerror < 5) return;

        // Both crossing surfaces return early, so none of the checks below run while on them.
        if (g.suelo == "cebraRojo"){

            return;

        }

        if (g.suelo == "cebra"){

            return;

        }      

         // Entering a stop zone restarts minimum-speed tracking from 99.
         if (g.suelo == "zonaStop" && g.rsuelo != "zonaStop"){
              zonastop = true;
                velocidadstop = 99;
        }

        else if (g.suelo != "zonaStop" && g.rsuelo == "zonaStop"){
            zonastop = false;
            if (velocidadstop > 0.01f){
                g.mensajeError = 27;
                     GetComponent<Rigidbody>().drag = 10;
                         g.hayPregunta=1;
                    velocidadstop = 0;
                    g.jugando = false;
                    return;
            }
        }





                    // Each surface check below sets its own code. Only one surface is current, and
                    // the two cebraVerde cases need different previous surfaces, so at most one
                    // fires per call.
                    if (g.suelo == "#aceraPnivel"){

                
                     g.mensajeError = 15;
                     GetComponent<Rigidbody>().drag = 10;
                         g.hayPregunta=1;
                    g.jugando = false;

        }

            // A green crossing entered straight from asphalt gives 22; one entered from the red
            // crossing gives 13.
            if (g.suelo == "cebraVerde" && g.rsuelo == "asfalto"){
                     g.mensajeError = 22;
                     GetComponent<Rigidbody>().drag = 10;
                         g.hayPregunta=1;
                    g.jugando = false;
            }

                    if (g.suelo == "cebraVerde" && g.rsuelo == "cebraRojo"){
                     g.mensajeError = 13;
                     GetComponent<Rigidbody>().drag = 10;
                         g.hayPregunta=1;
                    g.jugando = false;
            }




                 if (g.suelo == "acera"){
                     g.mensajeError = 21;
                     GetComponent<Rigidbody>().drag = 10;
                         g.hayPregunta=1;
                    g.jugando = false;
         }

          // Fires only on the move from prohibidoOut into prohibidoIn, not while staying inside.
          if (g.suelo == "prohibidoIn" && g.rsuelo == "prohibidoOut"){
                        g.mensajeError = 26;
                     GetComponent<Rigidbody>().drag = 10;
                         g.hayPregunta=1;
                    g.jugando = false;
         }

    }




    /// <summary>
    /// Uses the first four characters of the other object's name to pick the case. Drag is raised
    /// for any collision after the grace period, even when no name matches.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        if (g.margenerror < 5) return;

        string colname = col.gameObject.name;
        // Names shorter than four characters are compared whole.
        string mycol =  colname.Length >= 4 ? colname.Substring(0,4) : colname;
        Debug.Log("colisiondo con " + mycol);

        GetComponent<Rigidbody>().drag = 10;

        // This case sets code 96 and hayPregunta 9 but leaves g.jugando unchanged.
        if (mycol == "#chi"){

            GetComponent<AudioSource>().PlayOneShot(atropello);
            g.mensajeError = 96;
            velocidad = 0;
            g.hayPregunta = 9;
     

        }


       if (mycol == "#tre"){

            GetComponent<AudioSource>().PlayOneShot(atropello);
            // Also stops the Animation on the object named trenNaranja.
            GameObject.Find("trenNaranja").GetComponent<Animation>().Stop();
            g.mensajeError = 98;
            velocidad = 0;
            g.hayPregunta = 9;
            
        }

        else if (mycol == "#Apa"){

            GetComponent<AudioSource>().PlayOneShot(atropello);
         g.mensajeError = 20;
         g.hayPregunta=1;
         velocidad = 0;
         g.jugando = false;
        }

         else if (mycol == "#Car"){

            GetComponent<AudioSource>().PlayOneShot(atropello);
         g.mensajeError = 19;
         g.hayPregunta=1;
         velocidad = 0;
         g.jugando = false;
        }





    } //collision enter



     /// <summary>
     /// Moves destino along a chain of waypoints. Each one reached is destroyed so it cannot fire
     /// twice. ejercicio4 equal to 1 uses one midpoint; values above 1 use 13A, then 13B, then the
     /// final point.
     /// </summary>
     private void OnTriggerEnter(Collider trig)
    {

        if (g.margenerror < 5) return;

          string mytrigger =  trig.gameObject.name;

        if (g.ejercicio4 == 1 && mytrigger == "puntoMedio12"){

            Destroy(GameObject.Find("puntoMedio12"));
            destino.transform.position = GameObject.Find("puntoFinal12").transform.position;

        }


        if (g.ejercicio4 > 1){

            if (mytrigger == "puntoMedio13A"){

            Destroy(GameObject.Find("puntoMedio13A"));
            destino.transform.position = GameObject.Find("puntoMedio13B").transform.position;

             }

               if (mytrigger == "puntoMedio13B"){

            Destroy(GameObject.Find("puntoMedio13B"));
            destino.transform.position = GameObject.Find("puntoFinal13").transform.position;

             }

        }



       // Reaching the destination sets code 80 and hayPregunta 9, stops the engine sound and ends
       // play.
       if (mytrigger == "#Destino"){

        g.mensajeError = 80;
            Debug.Log("trigger con destino, error=" + g.mensajeError.ToString());
                     GetComponent<Rigidbody>().drag = 10;
                     GetComponent<AudioSource>().Stop();
                         g.hayPregunta=9;
                    g.jugando = false;

            }

        // The power set here is read as wheel torque by SimpleCarController on every physics step:
        // 200 at the entry, 400 at the acceleration zone.
        if (mytrigger == "#AutoviaEntrada"){

        g.caballosAuto = 200;
        
            }

            if (mytrigger == "#AutoviaAcelera"){

        g.caballosAuto = 400;
        
            }


    }//trigger enter

} //class
