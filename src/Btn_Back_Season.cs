/*
 * Polls the Escape key every frame and returns to the MainMenu scene when it is pressed.
 */
using UnityEngine;

public class Btn_Back_Season : MonoBehaviour
{
	public Btn_Back_Season()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
