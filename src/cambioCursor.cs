/*
 * Swaps the mouse cursor to the hand texture while hovering and restores the system default cursor
 * on exit or click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cambioCursor : MonoBehaviour
{
	public Texture2D cursorMano;
	private Vector2 hotSpot = Vector2.zero;
	private CursorMode cursorMode = CursorMode.Auto;
	
	public virtual void OnMouseEnter() {
		// Disabled buttons keep the normal cursor.
		if (GetComponent<Button>().interactable) {
			Cursor.SetCursor(cursorMano,hotSpot, cursorMode);
		}
	}
	/// <summary>
	/// Sets the hand cursor without checking for a Button component, so it also works on objects
	/// that have none.
	/// </summary>
	public virtual void OnMouseEnterScroll() {
		Cursor.SetCursor(cursorMano,hotSpot, cursorMode);
	}	

	public virtual void OnMouseExit() {
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
	}
	public virtual void OnMouseClick() {
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
	}		
}
