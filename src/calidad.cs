/*
 * Toggles the render quality between two levels, updates the "tcalidad" label to match, and saves
 * the choice in PlayerPrefs under a key prefixed by the player name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class calidad: MonoBehaviour
{
	 public void cambioCalidad() {
	 	// Flipping the sign turns 1 into -1 and back. A starting value of 0 would stay 0 and
	 	// always select level 0.
	 	g.calidadRender= g.calidadRender*-1;
	 	
	 	Debug.Log("cambioCalidad calidad nueva="+g.calidadRender);
	 	if (g.calidadRender==1) {
		   
		    QualitySettings.SetQualityLevel(1, true);
		    GameObject.Find("tcalidad").GetComponent<Text>().text="Irudiaren kalitatea = altua";
		}
		else {
			QualitySettings.SetQualityLevel(0, false);
			GameObject.Find("tcalidad").GetComponent<Text>().text="Irudiaren kalitatea = baxua";
		}
		// The key is prefixed by g.nombreJugador, so each player keeps their own setting.
		PlayerPrefs.SetInt(g.nombreJugador+"calidadRender",g.calidadRender);
		PlayerPrefs.Save();	
	 }
}
