/*
 * A central store of string constants: preference keys, scene names, tags, background and medal
 * sprite names and a bonus label. Each sits behind a read-write property. Static service URLs are
 * built once from a prefix. Static helpers call methods on the current Android activity through
 * UnityPlayer, and getEmail and getName also copy their results into constant. _bonus, _hard and
 * _target map an integer to a score value through fixed tables, with a fallback outside each
 * table.
 */
using UnityEngine;

public class cls_public : MonoBehaviour
{
	/// <summary>
	/// Tag names; each must be defined in the project's tag list for FindWithTag to find it.
	/// </summary>
	private string _tag_level_game = "level_game";

	private string _tag_level_lock = "level_lock";

	private string _tag_level_unlock = "level_unlock";

	private string _tag_slider_volumn = "slider_volumn";

	private string _tag_txt_target = "txt_target";

	private string _tag_txt_stage = "txt_stage";

	private string _tag_score = "score";

	/// <summary>
	/// Scene names passed to Application.LoadLevel; each must match a scene in the build.
	/// </summary>
	private string _sc_your_score = "yourscore";

	private string _sc_game_over = "gameover";

	private string _sc_game_play = "gameplay";

	private string _sc_high_score = "highscore";

	private string _sc_level_up = "levelup";

	private string _sc_main = "main";

	private string _sc_setting = "setting";

	/// <summary>
	/// Preference keys that cls_buttons_ctrl reads and writes in PlayerPrefs. Changing one orphans
	/// values saved under the old name.
	/// </summary>
	private string _pp_level_max_hard = "_level_max_hard";

	private string _pp_level_max_medium = "level_max_medium";

	private string _pp_state_start = "state_start";

	private string _pp_state_game = "_state_game";

	private string _pp_sound = "_sound";

	private string _pp_score_medium = "_score_medium";

	private string _pp_score_max = "_score_max";

	private string _pp_score_hard = "_score_hard";

	private string _pp_last_scene = "_last_scene";

	private string _pp_muc_do = "_muc_do";

	private string _pp_temp_score_medium = "_temp_score_medium";

	private string _pp_temp_score_hard = "_temp_score_hard";

	private string _pp_high_score_medium = "_high_score_medium";

	private string _pp_high_score_hard = "_high_score_hard";

	private string _bg_bgplay = "bgplay";

	private string _bg_bgplay1 = "bgplay1";

	private string _bg_bgplay2 = "bgplay2";

	/// <summary>
	/// Carries NGUI color markup around the word BONUS.
	/// </summary>
	private string _str_bonus = " [ece55b] BONUS:[-] ";

	/// <summary>
	/// Set once in the static constructor and read by cls_buttons_ctrl and cls_highscore_ctrl when
	/// they build requests.
	/// </summary>
	public static string score_id;

	public static string prefix;

	public static string urlUpScore;

	public static string urlEditName;

	public static string urlTopPlayer;

	public static string urlgetScore;

	private string _top_one = "medal_one";

	private string _top_two = "medal_two";

	private string _top_three = "medal_three";

	/// <summary>
	/// Setters change only this instance, so every new cls_public, such as the one each button
	/// creates, starts from the field defaults.
	/// </summary>
	public string Bg_bgplay
	{
		get
		{
			return this._bg_bgplay;
		}
		set
		{
			this._bg_bgplay = value;
		}
	}

	public string Bg_bgplay1
	{
		get
		{
			return this._bg_bgplay1;
		}
		set
		{
			this._bg_bgplay1 = value;
		}
	}

	public string Bg_bgplay2
	{
		get
		{
			return this._bg_bgplay2;
		}
		set
		{
			this._bg_bgplay2 = value;
		}
	}

	public string Pp_high_score_hard
	{
		get
		{
			return this._pp_high_score_hard;
		}
		set
		{
			this._pp_high_score_hard = value;
		}
	}

	public string Pp_high_score_medium
	{
		get
		{
			return this._pp_high_score_medium;
		}
		set
		{
			this._pp_high_score_medium = value;
		}
	}

	public string Pp_last_scene
	{
		get
		{
			return this._pp_last_scene;
		}
		set
		{
			this._pp_last_scene = value;
		}
	}

	public string Pp_level_max_hard
	{
		get
		{
			return this._pp_level_max_hard;
		}
		set
		{
			this._pp_level_max_hard = value;
		}
	}

	public string Pp_level_max_medium
	{
		get
		{
			return this._pp_level_max_medium;
		}
		set
		{
			this._pp_level_max_medium = value;
		}
	}

	public string Pp_muc_do
	{
		get
		{
			return this._pp_muc_do;
		}
		set
		{
			this._pp_muc_do = value;
		}
	}

	public string Pp_score_hard
	{
		get
		{
			return this._pp_score_hard;
		}
		set
		{
			this._pp_score_hard = value;
		}
	}

	public string Pp_score_max
	{
		get
		{
			return this._pp_score_max;
		}
		set
		{
			this._pp_score_max = value;
		}
	}

	public string Pp_score_medium
	{
		get
		{
			return this._pp_score_medium;
		}
		set
		{
			this._pp_score_medium = value;
		}
	}

	public string Pp_sound
	{
		get
		{
			return this._pp_sound;
		}
		set
		{
			this._pp_sound = value;
		}
	}

	public string Pp_state_game
	{
		get
		{
			return this._pp_state_game;
		}
		set
		{
			this._pp_state_game = value;
		}
	}

	public string Pp_state_start
	{
		get
		{
			return this._pp_state_start;
		}
		set
		{
			this._pp_state_start = value;
		}
	}

	public string Pp_temp_score_hard
	{
		get
		{
			return this._pp_temp_score_hard;
		}
		set
		{
			this._pp_temp_score_hard = value;
		}
	}

	public string Pp_temp_score_medium
	{
		get
		{
			return this._pp_temp_score_medium;
		}
		set
		{
			this._pp_temp_score_medium = value;
		}
	}

	public string Sc_game_over
	{
		get
		{
			return this._sc_game_over;
		}
		set
		{
			this._sc_game_over = value;
		}
	}

	public string Sc_game_play
	{
		get
		{
			return this._sc_game_play;
		}
		set
		{
			this._sc_game_play = value;
		}
	}

	public string Sc_high_score
	{
		get
		{
			return this._sc_high_score;
		}
		set
		{
			this._sc_high_score = value;
		}
	}

	public string Sc_level_up
	{
		get
		{
			return this._sc_level_up;
		}
		set
		{
			this._sc_level_up = value;
		}
	}

	public string Sc_main
	{
		get
		{
			return this._sc_main;
		}
		set
		{
			this._sc_main = value;
		}
	}

	public string Sc_setting
	{
		get
		{
			return this._sc_setting;
		}
		set
		{
			this._sc_setting = value;
		}
	}

	public string Sc_your_score
	{
		get
		{
			return this._sc_your_score;
		}
		set
		{
			this._sc_your_score = value;
		}
	}

	public string Str_bonus
	{
		get
		{
			return this._str_bonus;
		}
		set
		{
			this._str_bonus = value;
		}
	}

	public string Tag_level_game
	{
		get
		{
			return this._tag_level_game;
		}
		set
		{
			this._tag_level_game = value;
		}
	}

	public string Tag_level_lock
	{
		get
		{
			return this._tag_level_lock;
		}
		set
		{
			this._tag_level_lock = value;
		}
	}

	public string Tag_level_unlock
	{
		get
		{
			return this._tag_level_unlock;
		}
		set
		{
			this._tag_level_unlock = value;
		}
	}

	public string Tag_score
	{
		get
		{
			return this._tag_score;
		}
		set
		{
			this._tag_score = value;
		}
	}

	public string Tag_slider_volumn
	{
		get
		{
			return this._tag_slider_volumn;
		}
		set
		{
			this._tag_slider_volumn = value;
		}
	}

	public string Tag_txt_stage
	{
		get
		{
			return this._tag_txt_stage;
		}
		set
		{
			this._tag_txt_stage = value;
		}
	}

	public string Tag_txt_target
	{
		get
		{
			return this._tag_txt_target;
		}
		set
		{
			this._tag_txt_target = value;
		}
	}

	public string Top_one
	{
		get
		{
			return this._top_one;
		}
		set
		{
			this._top_one = value;
		}
	}

	public string Top_three
	{
		get
		{
			return this._top_three;
		}
		set
		{
			this._top_three = value;
		}
	}

	public string Top_two
	{
		get
		{
			return this._top_two;
		}
		set
		{
			this._top_two = value;
		}
	}

	/// <summary>
	/// Runs once, before cls_public is first used. prefix comes from the SCORE_URL environment
	/// variable when it is set, and from a fixed default otherwise. The other URLs append a path
	/// and query to prefix.
	/// </summary>
	static cls_public()
	{
		// Sent as game_id in both the score upload and the top-player requests.
		cls_public.score_id = "YOUR_SCORE_ID";
		cls_public.prefix = System.Environment.GetEnvironmentVariable("SCORE_URL") ?? "http://score.example:8089/sc/";
		// Ends with ?, so UpScore appends name=value pairs starting with partner_id.
		cls_public.urlUpScore = string.Concat(cls_public.prefix, "score.jsp?");
		cls_public.urlEditName = string.Concat(cls_public.prefix, "editName.jsp");
		// Ends with page=, so callers append a page number; cls_highscore_ctrl appends 1 and then
		// _stt_load.
		cls_public.urlTopPlayer = string.Concat(cls_public.prefix, "GetDC?game_id=", cls_public.score_id, "&page=");
		// Ends with mark=, so the caller appends the value.
		cls_public.urlgetScore = string.Concat(cls_public.prefix, "getDiem?game_id=", cls_public.score_id, "&mark=");
	}

	public cls_public()
	{
	}

	/// <summary>
	/// Each Android helper needs the running activity to define the named Java method, and the Java
	/// bridge works only on Android.
	/// </summary>
	public static void ExitGame()
	{
		(new AndroidJavaClass("com.unity3d.player.UnityPlayer")).GetStatic<AndroidJavaObject>("currentActivity").Call("showDialogGame");
	}

	public static string getEmail()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		string str = string.Empty;
		// The result is logged and cached in constant.email before it is returned.
		str = androidJavaObject.Call<string>("getEmail", new object[0]);
		Debug.Log(str);
		constant.email = str;
		return str;
	}

	public static string getName()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		string str = string.Empty;
		// The result is logged and cached in constant.name before it is returned.
		str = androidJavaObject.Call<string>("getName", new object[0]);
		Debug.Log(str);
		constant.name = str;
		return str;
	}

	public static void ShowAdmodFull()
	{
		(new AndroidJavaClass("com.unity3d.player.UnityPlayer")).GetStatic<AndroidJavaObject>("currentActivity").Call("showFullAdsNormal");
	}

	/// <summary>
	/// Counts 0 to 10 map to values that drop by 20 more at each step: 2000, 1980, 1940, 1880, and
	/// so on down to 900 at 10. Any other count, including negatives, gives 0.
	/// </summary>
	public int _bonus(int _count_item)
	{
		switch (_count_item)
		{
			case 0:
			{
				return 2000;
			}
			case 1:
			{
				return 1980;
			}
			case 2:
			{
				return 1940;
			}
			case 3:
			{
				return 1880;
			}
			case 4:
			{
				return 1800;
			}
			case 5:
			{
				return 1700;
			}
			case 6:
			{
				return 1580;
			}
			case 7:
			{
				return 1440;
			}
			case 8:
			{
				return 1280;
			}
			case 9:
			{
				return 1100;
			}
			case 10:
			{
				return 900;
			}
		}
		return 0;
	}

	/// <summary>
	/// Inputs 1 to 15 use the table. Any other value, including 0 and negatives, gives _score times
	/// 2400, so 16 gives 38400 and 0 gives 0. Above 894784 the product overflows int and wraps.
	/// </summary>
	public int _hard(int _score)
	{
		switch (_score)
		{
			case 1:
			{
				return 1000;
			}
			case 2:
			{
				return 2200;
			}
			case 3:
			{
				return 3600;
			}
			case 4:
			{
				return 5200;
			}
			case 5:
			{
				return 7000;
			}
			case 6:
			{
				return 8800;
			}
			case 7:
			{
				return 10800;
			}
			case 8:
			{
				return 13000;
			}
			case 9:
			{
				return 15400;
			}
			case 10:
			{
				return 19400;
			}
			case 11:
			{
				return 21900;
			}
			case 12:
			{
				return 24500;
			}
			case 13:
			{
				return 27200;
			}
			case 14:
			{
				return 30000;
			}
			case 15:
			{
				return 34000;
			}
		}
		return _score * 2400;
	}

	/// <summary>
	/// Inputs 1 to 40 use the table. Any other value gives _score times 7500, so 41 gives 307500,
	/// continuing past 290100 at 40. Above 286331 the product overflows int and wraps.
	/// </summary>
	public int _target(int _score)
	{
		switch (_score)
		{
			case 1:
			{
				return 3000;
			}
			case 2:
			{
				return 5000;
			}
			case 3:
			{
				return 8000;
			}
			case 4:
			{
				return 12000;
			}
			case 5:
			{
				return 16100;
			}
			case 6:
			{
				return 20300;
			}
			case 7:
			{
				return 24600;
			}
			case 8:
			{
				return 29000;
			}
			case 9:
			{
				return 32500;
			}
			case 10:
			{
				return 37100;
			}
			case 11:
			{
				return 41800;
			}
			case 12:
			{
				return 46600;
			}
			case 13:
			{
				return 50500;
			}
			case 14:
			{
				return 55500;
			}
			case 15:
			{
				return 65500;
			}
			case 16:
			{
				return 72500;
			}
			case 17:
			{
				return 79600;
			}
			case 18:
			{
				return 86800;
			}
			case 19:
			{
				return 94100;
			}
			case 20:
			{
				return 104100;
			}
			case 21:
			{
				return 112100;
			}
			case 22:
			{
				return 120200;
			}
			case 23:
			{
				return 128400;
			}
			case 24:
			{
				return 136700;
			}
			case 25:
			{
				return 147700;
			}
			case 26:
			{
				return 156100;
			}
			case 27:
			{
				return 164600;
			}
			case 28:
			{
				return 173200;
			}
			case 29:
			{
				return 181900;
			}
			case 30:
			{
				return 192900;
			}
			case 31:
			{
				return 200700;
			}
			case 32:
			{
				return 209600;
			}
			case 33:
			{
				return 218600;
			}
			case 34:
			{
				return 227700;
			}
			case 35:
			{
				return 240000;
			}
			case 36:
			{
				return 249200;
			}
			case 37:
			{
				return 258500;
			}
			case 38:
			{
				return 267900;
			}
			case 39:
			{
				return 277400;
			}
			case 40:
			{
				return 290100;
			}
		}
		return _score * 7500;
	}
}
