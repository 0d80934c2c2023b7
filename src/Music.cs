/*
 * Marks its game object to survive scene loads and does nothing more.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
	
	}
}
