/*
 * Creates the music object only if nothing tagged "music" exists yet, pulses the play button in an
 * endless punch-scale loop, and exits on Escape.
 */
using UnityEngine;

public class Cls_Move : MonoBehaviour {

	public GameObject _music;
	GameObject _btnPlay;

	void Start () {
		if (!GameObject.FindWithTag ("music")) {
			Instantiate (_music);
		}
		_btnPlay = GameObject.Find ("playBtn");
		iTween.PunchScale (_btnPlay, iTween.Hash ("x", -.1f, "y", -.1f, "time", 1, "looptype", iTween.LoopType.loop));
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			cls_public.ExitGame ();
		}
	}
}
