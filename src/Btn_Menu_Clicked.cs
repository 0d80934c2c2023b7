/*
 * Runs the main-menu buttons. Start restores the saved "sound" preference, which defaults to on,
 * into the listener volume and the music toggle. OnClick acts on the clicked object's name: it
 * loads a scene, or it turns sound on or off and saves the choice.
 */
using UnityEngine;

public class Btn_Menu_Clicked : MonoBehaviour {

	GameObject btn_music;

	void Start () {
		btn_music = GameObject.Find ("musicBtn");

		if (PlayerPrefs.HasKey ("sound") == false) {
			PlayerPrefs.SetInt ("sound", 1);
		}
		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.volume = 1;
			// A checked toggle means muted, so when sound is on the toggle is shown unchecked.
			btn_music.GetComponent<UIToggle> ().value = false;
		} else if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioListener.volume = 0;
			btn_music.GetComponent<UIToggle> ().value = true;
		}

	}

	void Update () {

	}

	void OnClick () {
		switch (gameObject.name) {

		case "playBtn":
			Application.LoadLevel ("LoadSeason");
			break;
		case "hightScoreBtn":
			Application.LoadLevel ("HightScore");
			break;

		case "musicBtn":
			if (gameObject.GetComponent<UIToggle> (). value == true) {
				AudioListener.volume = 0;
				PlayerPrefs.SetInt ("sound", 0);
			} else {
				AudioListener.volume = 1;
				PlayerPrefs.SetInt ("sound", 1);
			}
			break;
		default:
			break;
		}
	}
}
