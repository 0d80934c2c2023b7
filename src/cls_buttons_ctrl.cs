/*
 * Shared behaviour for menu and in-game buttons. A click plays a punch-scale tween, and complete
 * acts only when that tween finishes; it picks the action from the current scene's name and the
 * button object's name. Actions switch scenes, toggle sound, show or hide the Buttons panel, roll
 * back saved progress, or submit the stored high score. Submission goes through UpScore and the
 * PostHightScore coroutine, which returns to the main scene after the request. Keys and scene
 * names come from a cls_public instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cls_buttons_ctrl : MonoBehaviour
{
	/// <summary>
	/// Used only for its preference-key and scene-name properties.
	/// </summary>
	private cls_public _cls = new cls_public();

	public cls_buttons_ctrl()
	{
	}

	/// <summary>
	/// iTween calls this through the oncomplete name set in OnClick, so renaming it breaks every
	/// button. Scene or button names that are not listed do nothing.
	/// </summary>
	private void complete()
	{
		string loadedLevelName = Application.loadedLevelName;
		if (loadedLevelName != null)
		{
			if (loadedLevelName == "yourscore")
			{
				if ((base.gameObject.name) == "btn_yes")
				{
					this.UpScore();
				}
			}
			else if (loadedLevelName == "gameplay")
			{
				string str = (base.gameObject.name);
				if (str != null)
				{
					if (str == "btn_music")
					{
						// Muting saves the current volume and then sets it to 0; unmuting restores
						// the saved value. Example: a volume of 0.8 becomes 0 with 0.8 stored, and
						// the next click restores 0.8.
						if (AudioListener.volume <= 0f)
						{
							AudioListener.volume = PlayerPrefs.GetFloat(this._cls.Pp_sound);
							base.GetComponentInChildren<UISprite>().color = Color.white;
						}
						else
						{
							PlayerPrefs.SetFloat(this._cls.Pp_sound, AudioListener.volume);
							AudioListener.volume = 0f;
							base.GetComponentInChildren<UISprite>().color = Color.grey;
						}
					}
					else if (str == "btn_pause")
					{
						// A scale of one shows the Buttons panel and a scale of zero hides it,
						// without deactivating the panel.
						GameObject.Find("Buttons").transform.localScale = Vector3.one;
					}
					else if (str == "btn_resume")
					{
						GameObject.Find("Buttons").transform.localScale = Vector3.zero;
					}
					else if (str == "btn_replay")
					{
						Application.LoadLevel(Application.loadedLevel);
					}
					else if (str == "btn_menu")
					{
						Application.LoadLevel(this._cls.Sc_main);
					}
				}
			}
			else if (loadedLevelName == "levelup")
			{
				string str1 = (base.gameObject.name);
				if (str1 != null)
				{
					if (str1 == "btn_mainmenu")
					{
						Application.LoadLevel(this._cls.Sc_main);
					}
					else if (str1 == "btn_next")
					{
						Application.LoadLevel(this._cls.Sc_game_play);
					}
					else if (str1 == "btn_replay")
					{
						// Replay lowers the saved level_max for the current Pp_muc_do value by one
						// and restores that score from its temp copy, so level_max_medium 5
						// becomes 4. Any other Pp_muc_do value changes nothing but still reloads
						// gameplay.
						int num = PlayerPrefs.GetInt(this._cls.Pp_muc_do);
						if (num == 0)
						{
							PlayerPrefs.SetInt(this._cls.Pp_level_max_medium, PlayerPrefs.GetInt(this._cls.Pp_level_max_medium) - 1);
							PlayerPrefs.SetInt(this._cls.Pp_score_medium, PlayerPrefs.GetInt(this._cls.Pp_temp_score_medium));
						}
						else if (num == 1)
						{
							PlayerPrefs.SetInt(this._cls.Pp_level_max_hard, PlayerPrefs.GetInt(this._cls.Pp_level_max_hard) - 1);
							PlayerPrefs.SetInt(this._cls.Pp_score_hard, PlayerPrefs.GetInt(this._cls.Pp_temp_score_hard));
						}
						Application.LoadLevel(this._cls.Sc_game_play);
					}
				}
			}
			else if (loadedLevelName == "main")
			{
				string str2 = (base.gameObject.name);
				if (str2 != null)
				{
					if (str2 == "btn_medium")
					{
						// btn_medium stores 0 and btn_hard stores 1 under Pp_muc_do, the same
						// value that UpScore and the levelup replay branch on.
						PlayerPrefs.SetInt(this._cls.Pp_muc_do, 0);
						Application.LoadLevel(this._cls.Sc_game_play);
					}
					else if (str2 == "btn_hard")
					{
						PlayerPrefs.SetInt(this._cls.Pp_muc_do, 1);
						Application.LoadLevel(this._cls.Sc_game_play);
					}
					else if (str2 == "btn_setting")
					{
						Application.LoadLevel(this._cls.Sc_setting);
					}
					else if (str2 == "btn_highscore")
					{
						// Remembering this scene lets btn_back on the high-score screen return
						// here.
						PlayerPrefs.SetString(this._cls.Pp_last_scene, Application.loadedLevelName);
						Application.LoadLevel(this._cls.Sc_high_score);
					}
				}
			}
			else if (loadedLevelName == "setting")
			{
				GameObject gameObject = GameObject.FindWithTag("slider_volumn");
				string str3 = (base.gameObject.name);
				if (str3 != null)
				{
					if (str3 == "btn_music")
					{
						// Any value other than exactly 1 snaps to 1, so the button toggles between
						// 1 and 0.
						if (gameObject.GetComponent<UISlider>().value != 1f)
						{
							gameObject.GetComponent<UISlider>().value = 1f;
						}
						else
						{
							gameObject.GetComponent<UISlider>().value = 0f;
						}
					}
					else if (str3 == "btn_mainmenu")
					{
						Application.LoadLevel("main");
					}
					else if (str3 == "btn_play")
					{
						Application.LoadLevel(this._cls.Sc_game_play);
					}
				}
			}
			else if (loadedLevelName == "gameover")
			{
				string str4 = (base.gameObject.name);
				if (str4 != null)
				{
					if (str4 == "btn_save")
					{
						this.UpScore();
					}
					else if (str4 == "btn_clear")
					{
						// Clears every saved preference, including progress, scores and the stored
						// sound volume.
						PlayerPrefs.DeleteAll();
					}
					else if (str4 == "btn_replay")
					{
						Application.LoadLevel(this._cls.Sc_game_play);
					}
				}
			}
			else if (loadedLevelName == "highscore")
			{
				string str5 = (base.gameObject.name);
				if (str5 != null)
				{
					if (str5 == "btn_loadmore")
					{
						// Without DontRequireReceiver, Unity logs an error when nothing handles
						// LoadMore.
						GameObject.FindWithTag("scollview").SendMessage("LoadMore");
					}
					else if (str5 == "btn_back")
					{
						Application.LoadLevel(PlayerPrefs.GetString(this._cls.Pp_last_scene));
					}
					else if (str5 == "btn_exit")
					{
						Application.LoadLevel(this._cls.Sc_main);
					}
				}
			}
		}
	}

	private void OnClick()
	{
		// The button's action waits for the 0.5 second punch to finish, because oncomplete calls
		// complete by name.
		iTween.PunchScale(base.gameObject, iTween.Hash(new object[] { "x", 0.2f, "y", 0.2f, "time", 0.5f, "oncomplete", "complete" }));
	}

	private IEnumerator PostHightScore(string _url)
	{
		WWW hs_post = new WWW(_url);
		yield return hs_post;
		// Runs once the request finishes, whether or not it failed.
		Application.LoadLevel(this._cls.Sc_main);
	}

	private void Start()
	{
		// Anchors to the first child and sizes the collider from that child's sprite, so the first
		// child must carry a UISprite.
		UIAnchor uIAnchor = base.gameObject.AddComponent<UIAnchor>();
		uIAnchor.runOnlyOnce = false;
		uIAnchor.container = base.transform.GetChild(0).gameObject;
		(base.GetComponent<BoxCollider>()).size = base.transform.GetChild(0).GetComponent<UISprite>().localSize;
		// Seeds both level_max keys to 1 on first run, so later reads and the replay decrement
		// start from 1.
		if (!PlayerPrefs.HasKey(this._cls.Pp_level_max_hard))
		{
			PlayerPrefs.SetInt(this._cls.Pp_level_max_hard, 1);
		}
		if (!PlayerPrefs.HasKey(this._cls.Pp_level_max_medium))
		{
			PlayerPrefs.SetInt(this._cls.Pp_level_max_medium, 1);
		}
	}

	public void UpScore()
	{
		string str;
		string str1 = string.Empty;
		// The name is Player when str1 is empty; otherwise it is the part of str1 before any '@',
		// so "ann@x" gives "ann".
		if (string.IsNullOrEmpty(str1))
		{
			str = "Player";
		}
		else if (!str1.Contains("@"))
		{
			str = str1;
		}
		else
		{
			str = str1.Substring(0, str1.IndexOf('@'));
		}
		int num = 0;
		// A Pp_muc_do of 0 picks the medium high score and 1 picks the hard one; any other value
		// sends 0.
		int num1 = PlayerPrefs.GetInt(this._cls.Pp_muc_do);
		if (num1 == 0)
		{
			num = PlayerPrefs.GetInt(this._cls.Pp_high_score_medium);
		}
		else if (num1 == 1)
		{
			num = PlayerPrefs.GetInt(this._cls.Pp_high_score_hard);
		}
		// The query carries the partner and game ids, the score, the name, the device identifier
		// as mark, and str1 as email.
		string nowSpan = string.Concat(new object[] { cls_public.urlUpScore, "partner_id=1&game_id=", cls_public.score_id, "&score=", num, "&name=", str, "&mark=", SystemInfo.deviceUniqueIdentifier, "&email=", str1 });
		base.StartCoroutine(this.PostHightScore(nowSpan));
	}
}
