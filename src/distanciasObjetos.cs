/*
 * Hides every numbered car body and child at load. After that, each GUI pass shows only those near
 * the chosen vehicle and hides the rest.
 */
using UnityEngine;

public class distanciasObjetos : MonoBehaviour
{
	/// <summary>
	/// Slot 0 stays empty. Awake fills slots 1 to 45 for cars and 1 to 33 for children.
	/// </summary>
	public GameObject[] cars = new GameObject[46];
	public GameObject[] chicos = new GameObject[34];

	private int ncars = 45;
	private int nchicos = 33;
	private float distanciaCoches=100;
	private float distanciaNiños =60;
	private Transform vehiculo;

	void Awake()
	{

		// This is forced to 4 here, so only the #Wolswagen branch below sets the vehicle.
		g.nprueba = 4;
		string aux="";
		for (int j=1;j<=ncars;j++) {
			aux="carroceria" + j.ToString();
			cars[j] = GameObject.Find(aux);
			// Each object is deactivated after lookup, because GameObject.Find only returns active
			// objects.
			cars[j].SetActive(false);
		}
		for (int j=1;j<=nchicos;j++) {
			aux="#chico" + j.ToString();
			chicos[j] = GameObject.Find(aux);
			chicos[j].SetActive(false);
		}
		if (g.nprueba ==2)  vehiculo = GameObject.Find("#Bicicleta").transform;
		if (g.nprueba ==3)  vehiculo = GameObject.Find("#Patinete").transform;
		if (g.nprueba ==4)  vehiculo = GameObject.Find("#Wolswagen").transform;
	}
	void OnGUI()
	{
			// OnGUI can run several times per frame, repeating these checks. An object at exactly
			// the threshold distance keeps its state.
			for (int j=1;j<=ncars;j++) {  //para no tener que mirar la lista de todos los coches
				float distancia = Vector3.Distance(vehiculo.position,cars[j].transform.position);
				if(distancia<distanciaCoches && cars[j].activeSelf==false) {
					cars[j].SetActive(true);
				}
				if(distancia>distanciaCoches ) {
					cars[j].SetActive(false);
				}
			}
			for (int j=1;j<=nchicos;j++) {
				float distancia = Vector3.Distance(vehiculo.position,chicos[j].transform.position);
				if(distancia<distanciaNiños && chicos[j].activeSelf==false) {
					// Starting "caminar" on activation makes a child walk as soon as it appears.
					chicos[j].SetActive(true);
					// niño activado camina
					chicos[j].GetComponent<Animator>().Play("caminar");
				}
				if(distancia>distanciaNiños ) {
					//niño desactivado no camina
					chicos[j].SetActive(false);
				}  
			} 
	}


}
