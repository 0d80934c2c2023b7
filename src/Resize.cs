/*
 * Scales this object by the "panel" view size divided by a 480x800 base, so a 960-wide view gives
 * scaleX 2, and saves both factors as "scaleX" and "scaleY".
 */
using UnityEngine;

public class Resize : MonoBehaviour {

	Vector3 scale;

	void Start () {
		GameObject panel = GameObject.FindGameObjectWithTag ("panel");
		scale = new Vector3 (panel.GetComponent<UIPanel>().GetViewSize ().x / 480, panel.GetComponent<UIPanel>().GetViewSize ().y / 800, 0);
		gameObject.transform.localScale = scale;
		PlayerPrefs.SetFloat ("scaleX", scale.x);
		PlayerPrefs.SetFloat ("scaleY", scale.y);
	}

	void Update () {
	
	}
}
