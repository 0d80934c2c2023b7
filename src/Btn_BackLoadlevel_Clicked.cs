/*
 * A click handler that chooses a scene from the clicked object's name. Names other than the three
 * checked do nothing.
 */
using UnityEngine;

public class Btn_BackLoadlevel_Clicked : MonoBehaviour
{
	public Btn_BackLoadlevel_Clicked()
	{
	}

	private void OnClick()
	{
		string name = (base.gameObject.name);
		if (name != null)
		{
			if (name == "btn_back_season")
			{
				Application.LoadLevel("MainMenu");
			}
			else if (name == "btn_back_level")
			{
				Application.LoadLevel("LoadSeason");
			}
			else if (name == "btn_season")
			{
				// Saves the button's normal sprite name under season_name before the scene change.
				PlayerPrefs.SetString("season_name", base.gameObject.GetComponent<UIButton>().normalSprite);
				Application.LoadLevel("LoadLevel");
			}
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
