/*
 * Referees a terrain level with the shared g fields. Start sets g.caballosAuto to 400 and hides
 * destino; Update, while playing, reads the surface, drives a needle from speed and sets the
 * engine pitch. Terrain contact and collisions set codes in g.mensajeError but do not clear
 * g.jugando. The grace period is 3.5 seconds of play. A terrain surface resets it, so the same
 * surface is reported again only after another 3.5 seconds.
 */
using UnityEngine;
using System;

public class DrogasController : MonoBehaviour
{
    RaycastHit hit;
    public AudioClip atropello;

    float velocidad;
    AudioSource misonido;
    float mipitch;
    public GameObject velocimetro;
    Vector3 vector3velocimetro;

    public GameObject destino; //vuelve a activar para niveles con mapa


    void Start()
    {
        misonido = GetComponent<AudioSource>();
        g.caballosAuto = 400;
        // Keeps the needle's starting angles; only x is overwritten later, so y and z are
        // preserved.
        vector3velocimetro = velocimetro.transform.localEulerAngles;

        destino.SetActive(false);
        
    }

    void Update()
    {
        // Pitch is speed divided by 4, floored at 0.5; at 8 units/s the pitch is 2.
        mipitch = velocidad/4;
        if (mipitch < 0.5f) mipitch = 0.5f;
        misonido.pitch = mipitch;

        if (!g.jugando){
            velocidad = 0;
            return;
        }
        else if (g.jugando){
        
            g.margenerror += Time.deltaTime;
            ControlSuelos();
        velocidad = GetComponent<Rigidbody>().velocity.magnitude;

        }

        if (velocidad < 0.1f){
                velocidad = 0;
            }

        // The needle turns -9 degrees per unit of speed, so 10 units/s puts x at -90.
        vector3velocimetro.x = velocidad*-9;
        velocimetro.transform.localEulerAngles = vector3velocimetro;
            
  

    }  //update





    public void ControlSuelos(){
        
        // The ray starts 0.2 above the origin and reaches 0.5 down.
        if (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), -Vector3.up, out hit, 0.5f)){

          
            g.suelo = hit.transform.gameObject.name;
            controlErrores();

            
             if (g.mensajeError == 0){
             g.rsuelo = g.suelo;
            }

        }

    }///ControlSuelos


    public void controlErrores(){

        if (g.margenerror < 3.5f) return;

        if (g.suelo == "Terreno1"){

            g.mensajeError = 30;          
            // Resetting the play counter restarts the 3.5 s grace. That also blocks collisions and
            // triggers until it runs out again.
            g.margenerror = 0;



        }      

        if (g.suelo == "Terreno2"){

            g.mensajeError = 30;   
            g.margenerror = 0;    

        }      

  }




    private void OnCollisionEnter(Collision col)
    {

        if (g.margenerror < 3.5f) return;
        
        

        string mycol =  col.gameObject.name;

        // An ordinal prefix match: any name starting with "#Car" counts and gives code 19.
        if (mycol.StartsWith("#Car", StringComparison.Ordinal)){

             GetComponent<AudioSource>().PlayOneShot(atropello);
             g.mensajeError = 19;
              
        }

                else if (mycol == "Terreno1"){

             GetComponent<AudioSource>().PlayOneShot(atropello);
             // Hitting either terrain object sets code 93 and clears vidasnivel7.
             g.vidasnivel7 = 0; //reset
             g.mensajeError = 93;
            velocidad = 0;

            }

        else if (mycol == "Terreno2"){

             GetComponent<AudioSource>().PlayOneShot(atropello);
             g.vidasnivel7 = 0; //reset
             g.mensajeError = 93;
            velocidad = 0;

            }

    }


     private void OnTriggerEnter(Collider trig)
    {

        if (g.margenerror < 3.5f) return;

          string mytrigger =  trig.gameObject.name;

        // Shows the destination that Start hid.
        if (mytrigger == "activacionDestino"){

        destino.SetActive(true); //vuelve a activar para niveles con mapa

        }

        if (mytrigger == "#Destino"){

        // Sets code 80 and raises drag; play is not stopped here.
        g.mensajeError = 80;
                     GetComponent<Rigidbody>().drag = 10;

            }
    
    }//trigger enter




} //class
