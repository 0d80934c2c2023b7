/*
 * Shows the 48 level buttons of the selected season across three swipeable pages. Start finds the
 * page boxes and counts the season's unlocked levels from the saved "player_level" and
 * "season_name". It then disables every button and enables and numbers only the unlocked ones.
 * Update reads horizontal swipes to slide the boxes between pages, and a flag blocks a new slide
 * until the current tween has finished. Clicking a button stores the game-wide level number and
 * loads the gameplay scene.
 */
using UnityEngine;
using System.Collections;

public class Move_Level : MonoBehaviour {

	/// <summary>
	/// Current page, from 1 to 3, changed only by the swipe moves.
	/// </summary>
	int page_level;
	/// <summary>
	/// Unlocked levels within this season, capped at 48, and also the number of buttons CheckLevel
	/// enables.
	/// </summary>
	int level_completed;
	UISprite item_page;

	public UIButton lv1;
	public UIButton lv2;
	public UIButton lv3;
	public UIButton lv4;
	public UIButton lv5;
	public UIButton lv6;
	public UIButton lv7;
	public UIButton lv8;
	public UIButton lv9;
	public UIButton lv10;
	public UIButton lv11;
	public UIButton lv12;
	public UIButton lv13;
	public UIButton lv14;
	public UIButton lv15;
	public UIButton lv16;
	public UIButton lv17;
	public UIButton lv18;
	public UIButton lv19;
	public UIButton lv20;
	public UIButton lv21;
	public UIButton lv22;
	public UIButton lv23;
	public UIButton lv24;
	public UIButton lv25;
	public UIButton lv26;
	public UIButton lv27;
	public UIButton lv28;
	public UIButton lv29;
	public UIButton lv30;
	public UIButton lv31;
	public UIButton lv32;
	public UIButton lv33;
	public UIButton lv34;
	public UIButton lv35;
	public UIButton lv36;
	public UIButton lv37;
	public UIButton lv38;
	public UIButton lv39;
	public UIButton lv40;
	public UIButton lv41;
	public UIButton lv42;
	public UIButton lv43;
	public UIButton lv44;
	public UIButton lv45;
	public UIButton lv46;
	public UIButton lv47;
	public UIButton lv48;

	public UILabel lbl_lv1;
	public UILabel lbl_lv2;
	public UILabel lbl_lv3;
	public UILabel lbl_lv4;
	public UILabel lbl_lv5;
	public UILabel lbl_lv6;
	public UILabel lbl_lv7;
	public UILabel lbl_lv8;
	public UILabel lbl_lv9;
	public UILabel lbl_lv10;
	public UILabel lbl_lv11;
	public UILabel lbl_lv12;
	public UILabel lbl_lv13;
	public UILabel lbl_lv14;
	public UILabel lbl_lv15;
	public UILabel lbl_lv16;
	public UILabel lbl_lv17;
	public UILabel lbl_lv18;
	public UILabel lbl_lv19;
	public UILabel lbl_lv20;
	public UILabel lbl_lv21;
	public UILabel lbl_lv22;
	public UILabel lbl_lv23;
	public UILabel lbl_lv24;
	public UILabel lbl_lv25;
	public UILabel lbl_lv26;
	public UILabel lbl_lv27;
	public UILabel lbl_lv28;
	public UILabel lbl_lv29;
	public UILabel lbl_lv30;
	public UILabel lbl_lv31;
	public UILabel lbl_lv32;
	public UILabel lbl_lv33;
	public UILabel lbl_lv34;
	public UILabel lbl_lv35;
	public UILabel lbl_lv36;
	public UILabel lbl_lv37;
	public UILabel lbl_lv38;
	public UILabel lbl_lv39;
	public UILabel lbl_lv40;
	public UILabel lbl_lv41;
	public UILabel lbl_lv42;
	public UILabel lbl_lv43;
	public UILabel lbl_lv44;
	public UILabel lbl_lv45;
	public UILabel lbl_lv46;
	public UILabel lbl_lv47;
	public UILabel lbl_lv48;

	/// <summary>
	/// Start fills this from lv1..lv48, then GetButtonLevel overwrites each slot with the button it
	/// finds by name.
	/// </summary>
	public UIButton[] arr_btn;
	public UILabel[] arr_lbl;

	/// <summary>
	/// Touch x where the current drag began, and its latest x.
	/// </summary>
	private float xStart, xEnd;
	public GameObject level_box1, level_box2, level_box3;
	public GameObject sprite_page;
	public GameObject sprite_page1, sprite_page2, sprite_page3;
	/// <summary>
	/// Starting positions of boxes 2 and 3, reused as the two fixed slots that boxes snap into
	/// while another box tweens to the origin.
	/// </summary>
	Vector3 box2_pos, box3_pos;

	/// <summary>
	/// True while no page slide is running; each move clears it and Delay1 sets it again.
	/// </summary>
	bool sendCall = true;

	// Use this for initialization
	void Start () {
		level_box1 = GameObject.Find ("Level_box1");
		level_box2 = GameObject.Find ("Level_box2");
		level_box3 = GameObject.Find ("Level_box3");
		sprite_page = GameObject.Find ("Sprite_page");
		sprite_page1 = GameObject.Find ("Sprite_1");
		sprite_page2 = GameObject.Find ("Sprite_2");
		sprite_page3 = GameObject.Find ("Sprite_3");
		// These positions are captured before any move, because every move places boxes at them.
		box2_pos = level_box2.transform.position;
		box3_pos = level_box3.transform.position;

		page_level = 1;
		
		// Must run before CheckLevel, which loops level_completed times.
		CheckLevelComplete ();
		
		item_page = GameObject.Find ("Sprite_page").GetComponent<UISprite> ();
		
		arr_btn = new UIButton[] {lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, 
			lv11, lv12, lv13, lv14, lv15, lv16, lv17, lv18, lv19, lv20,
			lv21, lv22, lv23, lv24, lv25, lv26, lv27, lv28, lv29, lv30,
			lv31, lv32, lv33, lv34, lv35, lv36, lv37, lv38, lv39, lv40,
			lv41, lv42, lv43, lv44, lv45, lv46, lv47, lv48};
		arr_lbl = new UILabel[] {lbl_lv1, lbl_lv2, lbl_lv3, lbl_lv4, lbl_lv5, lbl_lv6, lbl_lv7, lbl_lv8, lbl_lv9, lbl_lv10,
			lbl_lv11, lbl_lv12, lbl_lv13, lbl_lv14, lbl_lv15, lbl_lv16, lbl_lv17, lbl_lv18, lbl_lv19, lbl_lv20,
			lbl_lv21, lbl_lv22, lbl_lv23, lbl_lv24, lbl_lv25, lbl_lv26, lbl_lv27, lbl_lv28, lbl_lv29, lbl_lv30,
			lbl_lv31, lbl_lv32, lbl_lv33, lbl_lv34, lbl_lv35, lbl_lv36, lbl_lv37, lbl_lv38, lbl_lv39, lbl_lv40,
			lbl_lv41, lbl_lv42, lbl_lv43, lbl_lv44, lbl_lv45, lbl_lv46, lbl_lv47, lbl_lv48};

		// Order matters: all 48 buttons are disabled first, then CheckLevel enables the unlocked
		// range.
		GetButtonLevel ();
		CheckLevel ();
	}

	/// <summary>
	/// Each season holds 48 levels, so the season's offset (48 per earlier season) is subtracted
	/// from the game-wide progress. For example, player_level 100 with "3.mountain" gives 100 - 96
	/// = 4. Progress past the season's end shows all 48 as unlocked. A player_level below the
	/// season's range gives zero or less, so no button unlocks. An unmatched season name leaves the
	/// value unchanged.
	/// </summary>
	void CheckLevelComplete () {
		int lvl = PlayerPrefs.GetInt ("player_level");
		string season = PlayerPrefs.GetString ("season_name");

		if (lvl <= 48 && season == "1.city") {
			level_completed = lvl;
		} else if (lvl > 48 && season == "1.city") {
			level_completed = 48;
		} else if (lvl <= 96 && season == "2.desert") {
			level_completed = lvl - 48;
		} else if (lvl > 96 && season == "2.desert") {
			level_completed = 48;
		} else if (lvl <= 144 && season == "3.mountain") {
			level_completed = lvl - 96;
		} else if (lvl > 144 && season == "3.mountain") {
			level_completed = 48;
		} else if (lvl <= 192 && season == "4.ocean") {
			level_completed = lvl - 144;
		} else if (lvl > 192 && season == "4.ocean") {
			level_completed = 48;
		} else if (lvl <= 240 && season == "5.factory") {
			level_completed = lvl - 192;
		} else if (lvl > 240 && season == "5.factory") {
			level_completed = 48;
		} else if (lvl <= 288 && season == "6.snowland") {
			level_completed = lvl - 240;
		} else if (lvl > 288 && season == "6.snowland") {
			level_completed = 48;
		} else if (lvl <= 336 && season == "7.magicland") {
			level_completed = lvl - 288;
		} else if (lvl > 336 && season == "7.magicland") {
			level_completed = 48;
		} else if (lvl <= 384 && season == "8.sea") {
			level_completed = lvl - 336;
		} else if (lvl > 384 && season == "8.sea") {
			level_completed = 48;
		} else if (lvl <= 432 && season == "9.jungle") {
			level_completed = lvl - 384;
		} else if (lvl > 432 && season == "9.jungle") {
			level_completed = 48;
		} else if (lvl <= 480 && season == "10.countryside") {
			level_completed = lvl - 432;
		} else if (lvl > 480 && season == "10.countryside") {
			level_completed = 48;
		}
	}

	void CheckPageLevel () {
		if (level_completed <= 16) {
			page_level = 1;
		} else if (level_completed > 16 && level_completed <= 32) {
			page_level = 2;
		} else if (level_completed > 32) {
			page_level = 3;
		}
	}

	void Update () {
		DetectSwipe ();
	}

	/// <summary>
	/// Finds the buttons by the names "btn_1" to "btn_48", keeping array index i for level i+1, and
	/// starts each one disabled.
	/// </summary>
	void GetButtonLevel () {
		for (int i = 0; i < 48; i++) {
			string objName = "btn_" + (i + 1);
			arr_btn [i] = GameObject.Find (objName).GetComponent<UIButton> ();
			arr_btn [i].isEnabled = false;
		}
	}

	void ItemPageChangePos () {
		if (page_level == 1) {
			item_page.transform.position = new Vector3 (-50, -300);
		} else if (page_level == 2) {
			item_page.transform.position = new Vector3 (0, -300);
		} else if (page_level == 3) {
			item_page.transform.position = new Vector3 (50, -300);
		}
	}

	/// <summary>
	/// Enables the first level_completed buttons, giving each the unlocked sprite and its 1-based
	/// number. For example, 4 unlocks btn_1 through btn_4.
	/// </summary>
	void CheckLevel () {
		for (int i = 0; i < level_completed; i++) {
			arr_btn [i].normalSprite = "level_stt1";
			arr_lbl [i].text = (i + 1).ToString ();
			arr_btn [i].isEnabled = true;
		}
	}

	/// <summary>
	/// Advances one page. The box for the new page tweens to the origin over 1 s, the other two
	/// snap into the saved slots, and the page marker jumps to the new page's sprite. Nothing
	/// happens on page 3 or while a slide is running.
	/// </summary>
	void LevelMoveLeft () {
		if (page_level == 1 && sendCall) {
			// Cleared before the tween starts, so the repeated Moved events of the same drag
			// cannot chain further slides.
			sendCall = false;
			level_box1.transform.position = box3_pos;
			level_box3.transform.position = box2_pos;
			iTween.MoveTo (level_box2, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 1));
			StartCoroutine (Delay1 ());
			page_level++;
			sprite_page.transform.position = sprite_page2.transform.position;
		} else if (page_level == 2 && sendCall) {
			sendCall = false;
			level_box1.transform.position = box2_pos;
			level_box2.transform.position = box3_pos;
			iTween.MoveTo (level_box3, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 1));
			StartCoroutine (Delay1 ());
			page_level++;
			sprite_page.transform.position = sprite_page3.transform.position;
		}
	}

	/// <summary>
	/// Goes back one page in the same way as LevelMoveLeft. Nothing happens on page 1.
	/// </summary>
	void levelMoveRight () {
		if (page_level == 2 && sendCall) {
			sendCall = false;
			level_box2.transform.position = box2_pos;
			level_box3.transform.position = box3_pos;
			iTween.MoveTo (level_box1, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 1));
			StartCoroutine (Delay1 ());
			page_level--;
			sprite_page.transform.position = sprite_page1.transform.position;
		} else if (page_level == 3 && sendCall) {
			sendCall = false;
			level_box1.transform.position = box3_pos;
			level_box3.transform.position = box2_pos;
			iTween.MoveTo (level_box2, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 1));
			StartCoroutine (Delay1 ());
			page_level--;
			sprite_page.transform.position = sprite_page2.transform.position;
		}
	}

	/// <summary>
	/// The 1.1 s wait outlasts the 1 s tween, so a new slide can start only after the boxes have
	/// settled.
	/// </summary>
	IEnumerator Delay1 () {
		yield return new WaitForSeconds (1.1f);
		sendCall = true;
	}

	/// <summary>
	/// A drag of more than 10 pixels from its start picks the direction: rightward goes to the
	/// previous page, leftward to the next. Every active touch writes the same xStart and xEnd.
	/// </summary>
	void DetectSwipe () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				xStart = touch.position.x;
			}
			if (touch.phase == TouchPhase.Moved) {
				xEnd = touch.position.x;
				if (xEnd - xStart > 10 && sendCall) {
					levelMoveRight ();
				}
				else if (xStart - xEnd > 10 && sendCall) {
					LevelMoveLeft ();
				}
			}
			if (touch.phase == TouchPhase.Ended) {
				// Cleared on release, ready for the next drag.
				xStart = xEnd = 0;
			}
		}
	}

	/// <summary>
	/// Finds this object's index among the level buttons. Local level i+1 plus 48 per earlier
	/// season is stored as "level", so btn_5 in "2.desert" stores 53. The gameplay scene loads even
	/// when the season name matches none of the ten.
	/// </summary>
	void OnClick () {
		for (int i = 0; i < arr_btn.Length; i++) {
			if (gameObject.name == arr_btn [i].name.ToString ()) {
				string season = PlayerPrefs.GetString ("season_name");
				if (season == "1.city") {
					PlayerPrefs.SetInt ("level", i + 1);
				} else if (season == "2.desert") {
					PlayerPrefs.SetInt ("level", (i + 1) + 48);
				} else if (season == "3.mountain") {
					PlayerPrefs.SetInt ("level", (i + 1) + 96);
				} else if (season == "4.ocean") {
					PlayerPrefs.SetInt ("level", (i + 1) + 144);
				} else if (season == "5.factory") {
					PlayerPrefs.SetInt ("level", (i + 1) + 192);
				} else if (season == "6.snowland") {
					PlayerPrefs.SetInt ("level", (i + 1) + 240);
				} else if (season == "7.magicland") {
					PlayerPrefs.SetInt ("level", (i + 1) + 288);
				} else if (season == "8.sea") {
					PlayerPrefs.SetInt ("level", (i + 1) + 336);
				} else if (season == "9.jungle") {
					PlayerPrefs.SetInt ("level", (i + 1) + 384);
				} else if (season == "10.countryside") {
					PlayerPrefs.SetInt ("level", (i + 1) + 432);
				}
				Application.LoadLevel ("GamePlay");
			}
		}
	}
}
