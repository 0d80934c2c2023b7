/*
 * Polls the Escape key every frame and goes back to the LoadSeason scene when it is pressed.
 */
using UnityEngine;

public class Btn_Back_Level : MonoBehaviour
{
	public Btn_Back_Level()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			Application.LoadLevel("LoadSeason");
		}
	}
}
