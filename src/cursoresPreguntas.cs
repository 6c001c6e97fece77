/*
 * Handles answer buttons: shows the hand cursor while hovering, records the clicked answer in
 * g.respondidoA, and can return to the "12pruebas" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cursoresPreguntas : MonoBehaviour
{
	public Texture2D cursorMano;
	private Vector2 hotSpot = Vector2.zero;
	private CursorMode cursorMode = CursorMode.Auto;
	
	public virtual void OnMouseEnter() {
		Cursor.SetCursor(cursorMano,hotSpot, cursorMode);
	}
	public virtual void OnMouseExit() {
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
	}
	public virtual void pulsaBoton() {
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
		// The button's GameObject name selects the answer: "bA" gives 1, "bB" gives 2 and "bC"
		// gives 3. Any other name leaves g.respondidoA unchanged.
		string boton = this.name;
		
		Debug.Log("pulsado sobre el boton "+boton);
		switch(boton) {
			case "bA": g.respondidoA =1; break;
			case "bB": g.respondidoA =2; break;
			case "bC": g.respondidoA =3; break;
		}
		Debug.Log("g.respondidoA= "+g.respondidoA);
	}
	public void volverAMenu() {
		// Resets the cursor first, so the hand does not persist into the next scene.
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
		SceneManager.LoadScene("12pruebas");
	}
}
