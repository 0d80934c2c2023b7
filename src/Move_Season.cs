/*
 * Lets the player browse the ten seasons with the prev and next buttons. Start works out the
 * furthest unlocked season, "player_season" (1-based), from "player_level" at 48 levels per
 * season. It also sets the browsed index "season" (0-based). Next and prev step that index,
 * showing the season's sprite when it is unlocked and a disabled lock sprite past the unlocked
 * one. All of this state is kept in PlayerPrefs.
 */
using UnityEngine;

public class Move_Season : MonoBehaviour {

	UIButton btn_prev, btn_next, btn_season;
	UILabel lbl_season;
	string[] season;
	string[] season_name;
	int season_num;
	
	void Start () {
		btn_season = GameObject.Find ("btn_season").GetComponent<UIButton> ();
		lbl_season = GameObject.Find ("lbl_season").GetComponent<UILabel> ();

		// Parallel arrays: index i holds the sprite key and the display label of season i+1.
		season = new string[] {"1.city", "2.desert", "3.mountain", "4.ocean", "5.factory", "6.snowland", "7.magicland", "8.sea", "9.jungle", "10.countryside"};
		season_name = new string[] {"1. City", "2. Desert", "3. Mountain", "4. Ocean", "5. Factory", "6. Snowland", "7. Magicland", "8. Sea", "9. Jungle", "10. Countryside"};

		if (PlayerPrefs.HasKey ("player_level") == false) {
			PlayerPrefs.SetInt ("player_level", 1);
		}
		if (PlayerPrefs.HasKey ("player_season") == false) {
			PlayerPrefs.SetInt ("player_season", 1);
		} else {
			// For example, player_level 100 falls in 97-144, which gives player_season 3 and
			// season 2.
			int lvl = PlayerPrefs.GetInt ("player_level");
			if (lvl > 0 && lvl <= 48) {
				PlayerPrefs.SetInt ("player_season", 1);
			} else if (lvl > 48 && lvl <= 96) {
				PlayerPrefs.SetInt ("player_season", 2);
			} else if (lvl > 96 && lvl <= 144) {
				PlayerPrefs.SetInt ("player_season", 3);
			} else if (lvl > 144 && lvl <= 192) {
				PlayerPrefs.SetInt ("player_season", 4);
			} else if (lvl > 192 && lvl <= 240) {
				PlayerPrefs.SetInt ("player_season", 5);
			} else if (lvl > 240 && lvl <= 288) {
				PlayerPrefs.SetInt ("player_season", 6);
			} else if (lvl > 288 && lvl <= 336) {
				PlayerPrefs.SetInt ("player_season", 7);
			} else if (lvl > 336 && lvl <= 384) {
				PlayerPrefs.SetInt ("player_season", 8);
			} else if (lvl > 384 && lvl <= 432) {
				PlayerPrefs.SetInt ("player_season", 9);
			} else if (lvl > 432 && lvl <= 480) {
				PlayerPrefs.SetInt ("player_season", 10);
			}
			// This is set only on this branch; on a first run "season" stays unset and reads as 0.
			PlayerPrefs.SetInt ("season", PlayerPrefs.GetInt ("player_season") - 1);
		}
		lbl_season.text = season_name [PlayerPrefs.GetInt ("player_season") - 1];
		btn_season.normalSprite = season [PlayerPrefs.GetInt ("player_season") - 1];
	}

	void Update () {
	
	}

	void next () {
		// Moves forward while the next season is unlocked. With player_season 3, index 0 or 1
		// advances and shows the real sprite.
		if (PlayerPrefs.GetInt ("season") < PlayerPrefs.GetInt ("player_season") - 1) {
			PlayerPrefs.SetInt ("season", PlayerPrefs.GetInt ("season") + 1);
			lbl_season.text = season_name [PlayerPrefs.GetInt ("season")];
			btn_season.normalSprite = season [PlayerPrefs.GetInt ("season")];
			btn_season.isEnabled = true;
		} else if (PlayerPrefs.GetInt ("season") >= PlayerPrefs.GetInt ("player_season") - 1 && PlayerPrefs.GetInt ("season") < 9) {
			PlayerPrefs.SetInt ("season", PlayerPrefs.GetInt ("season") + 1);
			lbl_season.text = season_name [PlayerPrefs.GetInt ("season")];
			btn_season.normalSprite = "level_lock";
			btn_season.isEnabled = false;
		}
	}

	void prev () {
		// Moves back while the index is at most player_season, which means the result is at most
		// the last unlocked index. With player_season 3, index 3 becomes 2 and is shown as
		// unlocked.
		if (PlayerPrefs.GetInt ("season") > 0 && PlayerPrefs.GetInt ("season") <= PlayerPrefs.GetInt ("player_season")) {
			PlayerPrefs.SetInt ("season", PlayerPrefs.GetInt ("season") - 1);
			lbl_season.text = season_name [PlayerPrefs.GetInt ("season")];
			btn_season.normalSprite = season [PlayerPrefs.GetInt ("season")];
			btn_season.isEnabled = true;
		} else if (PlayerPrefs.GetInt ("season") > PlayerPrefs.GetInt ("player_season") - 1) {
			// Further out, the step back still lands on a locked season, so the lock stays.
			PlayerPrefs.SetInt ("season", PlayerPrefs.GetInt ("season") - 1);
			lbl_season.text = season_name [PlayerPrefs.GetInt ("season")];
			btn_season.normalSprite = "level_lock";
			btn_season.isEnabled = false;
		}
	}

	void OnClick () {
		// Chooses the action by the clicked object's name, so one script can sit on both arrow
		// buttons.
		switch (gameObject.name) {
		case "btn_prev":
			prev ();
			break;
		case "btn_next":
			next ();
			break;
		default:
			break;
		}
	}
}
