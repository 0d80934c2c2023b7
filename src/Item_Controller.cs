/*
 * A piece shows the sprite chosen by Inst and reports each press to the Bg object. Inst sets Name
 * and renames both the sprite and the object. OnPress packs the object and the pointer position
 * into an Info_Item value and sends it to Bg as Action. Start must run first, because it is what
 * looks up Bg.
 */
using UnityEngine;

public class Item_Controller : MonoBehaviour
{
	public Vector3 startPos;
	public Vector3 endPos;
	/// <summary>
	/// Assigned in Start, so OnPress needs Start to have run and an object named Bg to exist.
	/// </summary>
	private GameObject _gamePlay;
	public string Name;

	public Item_Controller()
	{
	}

	private void Start()
	{
		_gamePlay = GameObject.Find("Bg");
	}

	private void OnPress()
	{
		Info_Item info_Item;
		info_Item._gameObject = base.gameObject;
		info_Item._pos = Input.mousePosition;
		// DontRequireReceiver keeps the send silent when nothing on Bg handles Action.
		_gamePlay.SendMessage("Action", info_Item, SendMessageOptions.DontRequireReceiver);
	}

	private void Update()
	{
	}

	public void Inst(string name)
	{
		// Name keeps the raw argument even when no sprite matches. For example, Inst("cat") leaves
		// Name as "cat", spriteName as null and the object named "null".
		Name = name;
		string str = name;
		if (str == "sutu")
		{
			// Setting a component's name renames its GameObject, so the object ends up named after
			// the sprite.
			base.gameObject.GetComponent<UISprite>().spriteName = "sutu";
			(base.gameObject.GetComponent<UISprite>()).name = "sutu";
		}
		else if (str == "tho")
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "tho";
			(base.gameObject.GetComponent<UISprite>()).name = "tho";
		}
		else if (str == "casau")
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "casau";
			(base.gameObject.GetComponent<UISprite>()).name = "casau";
		}
		else if (str == "voi")
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "voi";
			(base.gameObject.GetComponent<UISprite>()).name = "voi";
		}
		else if (str == "chuot")
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "chuot";
			(base.gameObject.GetComponent<UISprite>()).name = "chuot";
		}
		else if (str == "ga")
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "ga";
			(base.gameObject.GetComponent<UISprite>()).name = "ga";
		}
		else if (str == "lon")
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "lon";
			(base.gameObject.GetComponent<UISprite>()).name = "lon";
		}
		else if (str == "vit")
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "vit";
			(base.gameObject.GetComponent<UISprite>()).name = "vit";
		}
		else
		{
			base.gameObject.GetComponent<UISprite>().spriteName = null;
			(base.gameObject.GetComponent<UISprite>()).name = "null";
		}
	}
}
