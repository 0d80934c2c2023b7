/*
 * Draws the background texture stretched over the full screen on every GUI pass.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public Texture backgroundTextture;

	void OnGUI () {
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), backgroundTextture);
	}
}
