/*
 * Runs one level of a 9-by-7 sliding puzzle: it builds the board from level data, turns touch
 * swipes into swaps of neighbouring items, and then applies gravity and clears runs of three or
 * more until the board settles. Start loads the level's dictionary from GetData, creates the grid
 * through LoadItem and fills the hint list. Each swipe goes DetectSwipe → MoveItem → Delay1 →
 * Update2 per column → Find, and Find restarts Delay1 for as long as matches keep appearing. The
 * shared flag sendCall blocks new swipes and hints while that chain runs. When the moves run out
 * on a settled board, CheckGameOver shows the win or score panel and updates the level,
 * player_level and hint_moves entries in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour {
	/// <summary>
	/// Level data keyed by strings: two-digit keys give starting cells, "moves" gives the move
	/// budget, "hint1" to "hint4" give hint strings, and keys starting with "h1", "h2" or "h3" give
	/// the board for later hint steps.
	/// </summary>
	public Dictionary<string,string> myDic;
	public GameObject prefab;
    public GameObject lbl_move;
	public GameObject lbl_hint;
	public GameObject lbl_level;

    public GameObject item_move;
	public GameObject hint;
    public GameObject pannel_complete;
    public GameObject pannel_score;
	public GameObject bg_top;
	public GameObject bg;

	public GameObject effect;

    /// <summary>
    /// Rows 0 to 8 run from top to bottom and columns 0 to 6 from left to right; an Item_Controller
    /// whose Name is "null" marks an empty cell.
    /// </summary>
    public GameObject[,] map;
    Vector3 startPos;
    Vector3 endPos;
    public GameObject Grid;
	public GameObject btn_hint;
    /// <summary>
    /// True while input is accepted; MoveItem clears it and Find sets it again once a pass finds no
    /// match.
    /// </summary>
    bool sendCall = false;

	/// <summary>
	/// DetectHint reads this list by position, so entry k must be the hint for step k.
	/// </summary>
	List<string> Hint_List;
    public List<GameObject> Find_Item;
    public List<GameObject> Find_Item_Row;
    public List<GameObject> Find_Item_Column;
    public List<GameObject> Item_Check;

    /// <summary>
    /// Number of hints used in this play; it selects which saved board state the next hint
    /// restores.
    /// </summary>
    int hint_count;
    int moves;
	int hint_moves;
    string hint_string;

	GameObject item_hint;
	GameObject ef;

	public GetData dt;

    public AudioClip _clip;
    public AudioClip winSound;
    public AudioClip loseSound;

	private string _str_name;
	void Start () {
        cls_public.ShowAdmodFull();
        if (!PlayerPrefs.HasKey("level")){PlayerPrefs.SetInt("level",1);}
        // Each background covers 48 levels; for a level above 480 no branch matches and the sprite
        // set in the scene stays.
        if(PlayerPrefs.GetInt("level") <= 48)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_city";
        }
        else if (PlayerPrefs.GetInt("level") > 48 && PlayerPrefs.GetInt("level") <= 96)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_desert";
        }
        else if (PlayerPrefs.GetInt("level") > 96 && PlayerPrefs.GetInt("level") <= 144)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_Mountain";
        }
        else if (PlayerPrefs.GetInt("level") > 144 && PlayerPrefs.GetInt("level") <= 192)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_ocean";
        }
        else if (PlayerPrefs.GetInt("level") > 192 && PlayerPrefs.GetInt("level") <= 240)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_factory";
        }
        else if (PlayerPrefs.GetInt("level") > 240 && PlayerPrefs.GetInt("level") <= 288)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_SnowLand";
        }
        else if (PlayerPrefs.GetInt("level") > 288 && PlayerPrefs.GetInt("level") <= 336)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_magicLand";
        }
        else if (PlayerPrefs.GetInt("level") > 336 && PlayerPrefs.GetInt("level") <= 384)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_sea";
        }
        else if (PlayerPrefs.GetInt("level") > 384 && PlayerPrefs.GetInt("level") <= 432)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_jungle";
        }
        else if (PlayerPrefs.GetInt("level") > 432 && PlayerPrefs.GetInt("level") <= 480)
        {
            bg.GetComponent<UISprite>().spriteName = "bg_countryside";;
        }
        lbl_level.GetComponent<UILabel>().text = PlayerPrefs.GetInt("level").ToString();
        dt = new GetData();
		sendCall = true;
		myDic = dt.GetDic (PlayerPrefs.GetInt ("level"));
		// A player with no saved value starts with 5 hints, and the count carries across levels.
		if (!PlayerPrefs.HasKey("hint_moves")){PlayerPrefs.SetInt ("hint_moves", 5);}
		hint_moves = PlayerPrefs.GetInt ("hint_moves");
		lbl_hint.GetComponent<UILabel> ().text = hint_moves.ToString ();

		Hint_List = new List<string>();
		foreach (KeyValuePair<string,string> a in myDic){
			if(a.Key == "hint1" || a.Key == "hint2" || a.Key == "hint3" || a.Key == "hint4"){
				Hint_List.Add(a.Value.ToString());
			}
		}
		 hint_count = 0;


		btn_hint = GameObject.Find ("btn_hint");
        // The grid is fixed at 9 rows by 7 columns; the board-edge checks in MoveItem and
        // CheckGameOver rely on these sizes.
        map = new GameObject[9,7];
        Find_Item = new List<GameObject>();
        Find_Item_Column = new List<GameObject>();
        Find_Item_Row = new List<GameObject>();
        Item_Check = new List<GameObject>();

			// Throws if the level data has no "moves" entry or its value is not an integer.
			moves = int.Parse (myDic ["moves"]);
			lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
			sendCall = true;
			LoadItem ();

			// The first six levels show a scripted hint as soon as they load.
			if (PlayerPrefs.GetInt("level") <= 6){
				Turtorial();
			}

			GameObject level = GameObject.FindGameObjectWithTag("score_lbl_score");
			GameObject HightScore = GameObject.FindGameObjectWithTag("score_lbl_bestscore");
			cls_public.getEmail ();

			PlayerPrefs.SetString("current_name",constant.email);


			level.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("level").ToString();
			HightScore.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("player_level").ToString();
	}

	/// <summary>
	/// Positions are hand-placed grid-local coordinates, and the second argument is the ShowHint
	/// direction code.
	/// </summary>
	private void Turtorial(){
		if (PlayerPrefs.GetInt("level") == 1) {ShowHint(new Vector3(-184,-368,0),2);}
		else if (PlayerPrefs.GetInt("level") == 2) {ShowHint(new Vector3(0,-276,0),4);}
		else if (PlayerPrefs.GetInt("level") == 3) {ShowHint(new Vector3(0,-276,0),2);}
		else if (PlayerPrefs.GetInt("level") == 4) {ShowHint(new Vector3(0,-276,0),3);}
		else if (PlayerPrefs.GetInt("level") == 5) {ShowHint(new Vector3(0,-184,0),2);}
		else if (PlayerPrefs.GetInt("level") == 6) {ShowHint(new Vector3(0,-184,0),4);}
	}


	/// <summary>
	/// Hint button handler; clicks are ignored while a swap or cascade is still resolving.
	/// </summary>
	public void OnClick(){
		if (sendCall) {
			DetectHint ();
		}
	}
    /// <summary>
    /// A win has already advanced "level" in CheckGameOver, so one is subtracted to replay the
    /// level that was just won.
    /// </summary>
    public void OnClick_Replay_Win()
    {
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") - 1);
		Application.LoadLevel("GamePlay");
    }
	public void OnClick_Replay_Lose(){
		Application.LoadLevel("GamePlay");
	}
    public void OnClick_Menu()
    {
        Application.LoadLevel("LoadLevel");
    }

	/// <summary>
	/// Reloads the scene with the "level" value that CheckGameOver already advanced.
	/// </summary>
	public void OnClick_Next(){
		Application.LoadLevel("GamePlay");
	}

	public void OnClick_Save_Apend(){
		// Uses the name saved from the email in Start; on WP8 UpScore overwrites it.
		_str_name = PlayerPrefs.GetString("current_name");
		UpScore ();
	}


	
	// Update is called once per frame
	void Update () {   
       DetectSwipe();
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("LoadLevel");	
        }
        
	}

    /// <summary>
    /// Gravity for column k: each empty cell, from the bottom up, takes the nearest item above it.
    /// For example, rows 6 to 8 holding A, "null", "null" give i=8 → j=7 empty, j=6 A moved, so A
    /// lands in row 8. Once a cell is filled, the inner loop finds it no longer empty, so the items
    /// keep their order.
    /// </summary>
    void Update2(int k)
    {
        for (int i = map.GetLength(0) - 1; i > 0; i--)
        {
             for (int j = i - 1; j >= 0; j--)
                 {
                     if (map[j, k].GetComponent<Item_Controller>().Name != "null" && map[i, k].GetComponent<Item_Controller>().Name == "null")
                     {
                         map[i, k].GetComponent<Item_Controller>().Inst(map[j, k].GetComponent<Item_Controller>().Name);
                         map[j, k].GetComponent<Item_Controller>().Inst("null");
                     }
                 }
            
        }
    }


    /// <summary>
    /// Swaps the swiped item with its neighbour; v is 1 for down (i+1), 2 for right (j+1), 3 for up
    /// (i-1) and 4 for left (j-1). The edge guards (i &lt; 8, j &lt; 6, i &gt; 0, j &gt; 0) stop
    /// swaps off the board. Empty cells cannot be dragged, but an item can be swapped into an empty
    /// neighbour, where gravity then acts.
    /// </summary>
    void MoveItem(GameObject obj, int v)
    {
		for (int i = 0; i < map.GetLength (0); i++) {
			for (int j = 0; j < map.GetLength (1); j++) {
				if (obj == map [i, j] && v == 1 && i < 8 ) {
					if (moves > 0 && map[i,j].GetComponent<Item_Controller>().Name != "null") {
						// Locks input until Find reports a settled board; each accepted swap costs
						// one move.
						sendCall = false;
						moves--;
						lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
						string _name = map [i, j].GetComponent<Item_Controller> ().Name;
						map [i, j].GetComponent<Item_Controller> ().Inst (map [i + 1, j].GetComponent<Item_Controller> ().Name);
						map [i + 1, j].GetComponent<Item_Controller> ().Inst (_name);
						Grid.GetComponent<UIGrid> ().Reposition ();
						StartCoroutine (Delay1 ());
					}
				} else if (obj == map [i, j] && v == 2 && j < 6) {
					if (moves > 0 && map[i,j].GetComponent<Item_Controller>().Name != "null") {
						sendCall = false;
						moves--;
						lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
						string _name = map [i, j].GetComponent<Item_Controller> ().Name;
						map [i, j].GetComponent<Item_Controller> ().Inst (map [i, j + 1].GetComponent<Item_Controller> ().Name);
						map [i, j + 1].GetComponent<Item_Controller> ().Inst (_name);
						Grid.GetComponent<UIGrid> ().Reposition ();
						StartCoroutine (Delay1 ());
					}
				} else if (obj == map [i, j] && v == 3 && i > 0) {
					if (moves > 0 && map[i,j].GetComponent<Item_Controller>().Name != "null") {
						sendCall = false;
						moves--;
						lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
						string _name = map [i, j].GetComponent<Item_Controller> ().Name;
						map [i, j].GetComponent<Item_Controller> ().Inst (map [i - 1, j].GetComponent<Item_Controller> ().Name);
						map [i - 1, j].GetComponent<Item_Controller> ().Inst (_name);
						Grid.GetComponent<UIGrid> ().Reposition ();
						StartCoroutine (Delay1 ());
					}
				} else if (obj == map [i, j] && v == 4 && j > 0) {
					if (moves > 0 && map[i,j].GetComponent<Item_Controller>().Name != "null") {
						sendCall = false;
						moves--;
						lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
						string _name = map [i, j].GetComponent<Item_Controller> ().Name;
						map [i, j].GetComponent<Item_Controller> ().Inst (map [i, j - 1].GetComponent<Item_Controller> ().Name);
						map [i, j - 1].GetComponent<Item_Controller> ().Inst (_name);
						Grid.GetComponent<UIGrid> ().Reposition ();
						StartCoroutine (Delay1 ());
					}
				}
			}
		}

    }

    /// <summary>
    /// Creates the 63 cells in row-major order and then places the level's items from the two-digit
    /// keys.
    /// </summary>
    void LoadItem()
    {
        for (int i = 0; i < map.GetLength(0); i++)
        {
            for (int j = 0; j < map.GetLength(1); j++)
            {
                prefab.GetComponent<Item_Controller>().Inst("null");
                map[i,j] = NGUITools.AddChild(Grid, prefab);
            }
        }
        Grid.GetComponent<UIGrid>().Reposition();
        foreach (KeyValuePair<string, string> a in myDic)
        {
            // A key such as "36" puts its value at map[3,6]; the first digit must be 0 to 8 and
            // the second 0 to 6.
            if (a.Key.Length == 2)
            {
                int i = int.Parse(a.Key.Substring(0, 1));
                int j = int.Parse(a.Key.Substring(1, 1));
                string _name = a.Value;
                map[i,j].GetComponent<Item_Controller>().Inst(_name);
            }
        }
        
    }


    /// <summary>
    /// A swipe starts when Action records startPos and the touched item, and is judged when the
    /// touch ends.
    /// </summary>
    void DetectSwipe()
    {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				Destroy (item_hint);
			}
			if (touch.phase == TouchPhase.Ended) { //Swipe conditions
				endPos = touch.position;
				// A swipe must move more than 20 pixels; horizontal moves are tested first, so a
				// diagonal swipe with enough x travel counts as horizontal. Screen y grows upward,
				// so an upward swipe maps to 3 (row i-1).
				if (endPos.x - startPos.x > 20 && sendCall) {
					MoveItem (item_move, 2);
				} else if ((startPos.x - endPos.x) > 20 && sendCall) {
					MoveItem (item_move, 4);
				} else if (endPos.y - startPos.y > 20 && sendCall) {
					MoveItem (item_move, 3);
				} else if ((startPos.y - endPos.y) > 20  && sendCall) {
					MoveItem (item_move, 1);
				}
			}
		}
    }

    /// <summary>
    /// Receives the touch start point and the item under it for the swipe in progress.
    /// </summary>
    void Action(Info_Item _info)
   {
        startPos = _info._pos;
        item_move = _info._gameObject;
   }
    


    //Find
    void Find()
    {
        // Marks every horizontal and vertical run of three or more equal non-empty items, clears
        // them with an effect, and decides whether to cascade, unlock input or end the game.
        int _axis_x = map.GetLength(0);
        int _axis_y = map.GetLength(1);
        for (int i = _axis_x - 1; i >= 0; i--)
        {
            for (int j = _axis_y - 1; j >= 0; j--)
            {
                // Starts a run at (i,j) and extends it leftward while names match.
                Find_Item_Row.Clear();
                Find_Item_Row.Add(map[i,j]);
                for (int k = j - 1; k >= 0; k--)
                {
                    if(map[i,k].GetComponent<Item_Controller>().Name == Find_Item_Row[0].GetComponent<Item_Controller>().Name)
                    {
                        Find_Item_Row.Add(map[i,k]);
                    }
                    else {break;}
                }
                // Runs are counted from every cell, so a cell can be added more than once: a run
                // of four in columns 3 to 6 adds four entries from j=6 and three more from j=5.
                // Runs of empty cells are skipped by the Name check.
                if (Find_Item_Row.Count >= 3 )
                {
                    if (map[i, j].GetComponent<Item_Controller>().Name != "null")
                    {
                        foreach(GameObject ob in Find_Item_Row)
                        {
							Find_Item.Add (ob);
                        }
                    }
                    
                }
                

            }
        }

        // Same scan vertically: each run extends upward from row i.
        for (int i = _axis_x - 1; i >= 0; i--)
        {
            for (int j = _axis_y - 1; j >= 0; j--)
            {
                Find_Item_Column.Clear();
                Find_Item_Column.Add(map[i, j]);
                for (int k = i - 1; k >= 0; k--)
                {
                    if (map[k, j].GetComponent<Item_Controller>().Name == Find_Item_Column[0].GetComponent<Item_Controller>().Name)
                    {
                        Find_Item_Column.Add(map[k, j]);
                    }
                    else { break; }
                }
                if (Find_Item_Column.Count >= 3)
                {
                    if (map[i, j].GetComponent<Item_Controller>().Name != "null")
                    {
                        foreach (GameObject ob in Find_Item_Column)
                        {
							Find_Item.Add (ob);
                        }
                    }

                }


            }
        }

        // Each marked cell is emptied and gets an effect copy at its grid position, which is
        // destroyed after 0.4 seconds.
        foreach (GameObject ob in Find_Item)
        {
            ob.GetComponent<Item_Controller>().Inst("null");
            ef = (GameObject)Instantiate(effect, ob.transform.localPosition, Quaternion.identity);
            ef.transform.parent = Grid.transform;
            ef.transform.localPosition = ob.transform.localPosition;
			ef.transform.localScale = effect.transform.localScale;
			
			
            Destroy(ef, 0.4f);
        }
		print (Find_Item.Count);
        // Any match starts Delay1 again, so gravity and matching repeat until a pass clears
        // nothing.
        if (Find_Item.Count > 0){PlayAudio(1);StartCoroutine(Delay1());}
        else if (Find_Item.Count == 0)
        {
            sendCall = true;
        }
        // The game ends only on a settled board with no moves left; a swap that used the last move
        // still cascades first.
        if (moves == 0 && Find_Item.Count == 0){
			CheckGameOver();
		}
        // Clears the shared lists, because the next Find pass starts from empty lists.
        Find_Item_Column.Clear();
        Find_Item_Row.Clear();
        Find_Item.Clear();
        

    }

    /// <summary>
    /// Type 1 plays the match sound, 2 the win sound and 3 the lose sound; an AudioSource is added
    /// the first time if the object has none.
    /// </summary>
    void PlayAudio(int type)
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source == null) source = gameObject.AddComponent<AudioSource>();
        if (type == 1)
        {
            source.PlayOneShot(_clip);
        }
        else if (type == 2)
        {
            source.PlayOneShot(winSound);
		}
		else if (type == 3){
            source.PlayOneShot(loseSound);
		}
    }


	


    /// <summary>
    /// The first wait lets the swap or clear effect show before items fall; gravity then runs on
    /// all 7 columns before matches are checked.
    /// </summary>
    IEnumerator Delay1()
    {

        yield return new WaitForSeconds(0.4f);

        for (int i = 0; i < map.GetLength(1); i++)
        {
            Update2(i);
        }
        yield return new WaitForSeconds(0.6f);
        Find();
    }
	
	
	
	/////////////hint
	void FindHint(){
		// Characters 0 and 1 give the row and column, and character 3 gives the direction;
		// character 2 is not read. For example, 5, 2 and 3 put a downward arrow on map[5,2].
		int a = int.Parse(hint_string.Substring(0,1));
		int b = int.Parse(hint_string.Substring(1,1));
		int c = int.Parse(hint_string.Substring(3,1));

		// The scan calls ShowHint only when the parsed cell lies inside the 9-by-7 grid.
		for (int i = 0; i < map.GetLength(0); i++) {
			for (int j = 0; j < map.GetLength(1); j++) {
				if(i == a && j == b){
					ShowHint(map[a,b].transform.localPosition,c);
				}
			}
		}
	}




	/// <summary>
	/// v uses its own codes: 1 moves the arrow up (+100 y), 2 right, 3 down and 4 left, looping for
	/// one second. Other values show a still arrow.
	/// </summary>
	void ShowHint(Vector3 pos,int v){
		// Only one hint arrow exists at a time; DetectSwipe also removes it when a touch begins.
		Destroy (item_hint);
		item_hint = (GameObject)Instantiate(hint, pos, Quaternion.identity);
		item_hint.transform.parent = Grid.transform;
		item_hint.transform.localPosition = pos;
		item_hint.transform.localScale = hint.transform.localScale; 
		if (v == 1) {
			TweenPosition a = item_hint.AddComponent<TweenPosition>();
			a.from = pos;
			a.to = new Vector3(pos.x,pos.y + 100,0);
			a.duration = 1.0f;
			a.style = UITweener.Style.Loop;
		} else if (v == 2) {
			TweenPosition a = item_hint.AddComponent<TweenPosition>();
			a.from = pos;
			a.to = new Vector3(pos.x + 100,pos.y,0);
			a.duration = 1.0f;
			a.style = UITweener.Style.Loop;
		} else if (v == 3) {
			TweenPosition a = item_hint.AddComponent<TweenPosition>();
			a.from = pos;
			a.to = new Vector3(pos.x,pos.y - 100,0);
			a.duration = 1.0f;
			a.style = UITweener.Style.Loop;
		} else if (v == 4) {
			TweenPosition a = item_hint.AddComponent<TweenPosition>();
			a.from = pos;
			a.to = new Vector3(pos.x - 100,pos.y,0);
			a.duration = 1.0f;
			a.style = UITweener.Style.Loop;
		}
	}

	/// <summary>
	/// Spends one hint to rewind the board to the saved state for step hint_count, with the moves
	/// that would remain at that point, then points at the next correct swap. It stops after every
	/// hint string has been shown or when no hints are left.
	/// </summary>
	void DetectHint(){
		if (hint_count < Hint_List.Count && hint_moves > 0) {
			hint_moves --;
			PlayerPrefs.SetInt("hint_moves",hint_moves);
			lbl_hint.GetComponent<UILabel> ().text = hint_moves.ToString ();
			for (int i = 0; i < map.GetLength(0); i++) {
				for (int j = 0; j < map.GetLength(1); j++) {
					// Empties the board first, because the saved states list only the occupied
					// cells.
					map [i, j].GetComponent<Item_Controller> ().Inst ("null");
				}
			}
			// Step 0 restores the level's starting layout and full move count.
			if (hint_count == 0) {
				moves = int.Parse (myDic ["moves"]);
				lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
				foreach (KeyValuePair<string,string> a in myDic){
					if (a.Key.Length == 2){
						int i = int.Parse(a.Key.Substring(0,1));
						int j = int.Parse(a.Key.Substring(1,1));
						string _name = a.Value;
						map[i,j].GetComponent<Item_Controller>().Inst(_name);
					}
				}
				Grid.GetComponent<UIGrid> ().Reposition ();
				hint_string = Hint_List[0];
				FindHint();
				if (hint_count < Hint_List.Count){hint_count ++;}
			} else if (hint_count == 1) {
				// Step n (1 to 3) assumes n moves were already made, so the budget is the level
				// total minus n.
				moves = int.Parse (myDic ["moves"]) - 1;
				lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
				foreach (KeyValuePair<string,string> a in myDic){
					// Every key in myDic must be at least two characters long, or Substring throws
					// here.
					string v = a.Key.Substring(0,2);
					if (v == "h1"){
						// In these keys, characters 3 and 4 are the row and column; for example, a
						// key starting "h1" with 4 and 0 there fills map[4,0].
						int i = int.Parse(a.Key.Substring(3,1));
						int j = int.Parse(a.Key.Substring(4,1));
						string _name = a.Value;
						map[i,j].GetComponent<Item_Controller>().Inst(_name);
					}
				}
				Grid.GetComponent<UIGrid> ().Reposition ();
				hint_string = Hint_List[1];
				FindHint();
				if (hint_count < Hint_List.Count){hint_count ++;}
			} else if (hint_count == 2) {
				moves = int.Parse (myDic ["moves"]) - 2;
				lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
				foreach (KeyValuePair<string,string> a in myDic){
					string v = a.Key.Substring(0,2);
					if (v == "h2"){
						int i = int.Parse(a.Key.Substring(3,1));
						int j = int.Parse(a.Key.Substring(4,1));
						string _name = a.Value;
						map[i,j].GetComponent<Item_Controller>().Inst(_name);
					}
				}
				Grid.GetComponent<UIGrid> ().Reposition ();
				hint_string = Hint_List[2];
				FindHint();
				if (hint_count < Hint_List.Count){hint_count ++;}
			} else if (hint_count == 3) {
				moves = int.Parse (myDic ["moves"]) - 3;
				lbl_move.GetComponent<UILabel> ().text = moves.ToString ();
				foreach (KeyValuePair<string,string> a in myDic){
					string v = a.Key.Substring(0,2);
					if (v == "h3"){
						int i = int.Parse(a.Key.Substring(3,1));
						int j = int.Parse(a.Key.Substring(4,1));
						string _name = a.Value;
						map[i,j].GetComponent<Item_Controller>().Inst(_name);
					}
				}
				Grid.GetComponent<UIGrid> ().Reposition ();
				hint_string = Hint_List[3];
				FindHint();
				if (hint_count < Hint_List.Count){hint_count ++;}
			}
			
		}

		
	}

    /// <summary>
    /// Decides win or loss once no moves remain and nothing more clears.
    /// </summary>
    void CheckGameOver()
    {
        Destroy(bg_top);
        // Gravity ran in Delay1 just before this settled Find, so an empty bottom row means the
        // board is empty. Level 480 or above never counts as a win here.
        if (map[8,0].GetComponent<Item_Controller>().Name == "null" 
            && map[8, 1].GetComponent<Item_Controller>().Name == "null"
             && map[8, 2].GetComponent<Item_Controller>().Name == "null"
              && map[8, 3].GetComponent<Item_Controller>().Name == "null"
             && map[8, 4].GetComponent<Item_Controller>().Name == "null"
              && map[8, 5].GetComponent<Item_Controller>().Name == "null"
             && map[8, 6].GetComponent<Item_Controller>().Name == "null"
			&& PlayerPrefs.GetInt("level") < 480)
        {
            iTween.MoveTo(pannel_complete, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.5f));
            PlayAudio(2);
            
			// Beating the newest unlocked level raises player_level and moves "level" to it;
			// replaying an older level only advances "level" by one.
			if (PlayerPrefs.GetInt ("level") == PlayerPrefs.GetInt ("player_level")){PlayerPrefs.SetInt("player_level",PlayerPrefs.GetInt("player_level") + 1);PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("player_level"));
				// Every level that is a multiple of 5 reached this way adds 2 hints; for example,
				// winning level 9 as the newest level unlocks 10 and adds 2 hints.
				if (PlayerPrefs.GetInt("level")%5 == 0)      {PlayerPrefs.SetInt("hint_moves",PlayerPrefs.GetInt("hint_moves") + 2);}
			} else {PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);}
        }
        else
        {
            // A loss shows the score panel, where the score can be submitted.
            iTween.MoveTo(pannel_score, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.5f));
            PlayAudio(3);
        }
    }

	/// <summary>
	/// Sends the best level reached to the score service, with a display name, device identifier
	/// and email, as query parameters.
	/// </summary>
	public void UpScore(){
		cls_public.getEmail ();
		string email = constant.email;
		
		
		// On WP8 the name comes from the email: the part before the first '@', the whole string if
		// there is no '@', or "Player" if the email is empty.
		if (Application.platform == RuntimePlatform.WP8Player) {
			if (string.IsNullOrEmpty(email)){
				_str_name = "Player";
			} else if (email.Contains ("@")) {
				_str_name = email.Substring (0, email.IndexOf ('@'));
			} else {
				_str_name = email;
			}
		}
		
		int _score = 0;
		_score = PlayerPrefs.GetInt ("player_level");
		
		// The score sent is the highest level reached, not the current level.
		string _url = cls_public.urlUpScore + "partner_id=1&game_id=" + cls_public.score_id + "&score="
			
			+ _score + "&name=" + WWW.EscapeURL(_str_name)
				+ "&mark=" + SystemInfo.deviceUniqueIdentifier + "&email=" + WWW.EscapeURL(email);
		
		// The request runs as a coroutine, so the scene stays active until it completes.
		StartCoroutine(PostHightScore (_url));
	}
	
	
	/// <summary>
	/// Waits for the request to finish, then returns to the main menu whatever the response.
	/// </summary>
	IEnumerator PostHightScore(string _url){
		WWW hs_get = new WWW (_url);
		yield return hs_get;
		Application.LoadLevel("MainMenu");
	}
	
	
}
