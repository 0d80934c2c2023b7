/*
 * Returns to MainMenu on a click or on Escape. At start it scales the object's position and size
 * by factors stored in preferences.
 */
using UnityEngine;

public class Btn_HightScore_Clicked : MonoBehaviour
{
	public Btn_HightScore_Clicked()
	{
	}

	private void OnClick()
	{
		Application.LoadLevel("MainMenu");
	}

	private void Start()
	{
		// Example: a scaleX of 1.5 moves x from 100 to 150. A missing key reads as 0 and collapses
		// that axis to the origin.
		base.gameObject.transform.localPosition = new Vector3(base.gameObject.transform.localPosition.x * PlayerPrefs.GetFloat("scaleX"), base.gameObject.transform.localPosition.y * PlayerPrefs.GetFloat("scaleY"), 0f);
		base.gameObject.transform.localScale = new Vector3(PlayerPrefs.GetFloat("scaleX"), PlayerPrefs.GetFloat("scaleY"), 0f);
	}

	private void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
