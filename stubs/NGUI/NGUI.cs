// Stand-in for NGUI, not NGUI itself: the widgets and members that the game's scripts use,
// doing their small real work (grid layout, toggles, position tweens). Nothing is drawn.
using System;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = Color.white;
	public Vector2 localSize;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// <summary>onClick holds the method that the inspector wires the button to.</summary>
public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public bool isEnabled = true;
	public Action onClick;
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	void OnClick() { value = !value; }
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIPanel : MonoBehaviour
{
	public Vector2 GetViewSize() { return new Vector2(Screen.width, Screen.height); }
}

/// <summary>Lays the children out in child order, maxPerLine a row, centred on the grid.</summary>
public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth, cellHeight;

	public void Reposition()
	{
		int count = transform.children.Count, perLine = maxPerLine > 0 ? maxPerLine : count;
		int rows = (count + perLine - 1) / perLine;
		for (int i = 0; i < count; i++)
			transform.children[i].localPosition = new Vector3((i % perLine - (perLine - 1) / 2f) * cellWidth, ((rows - 1) / 2f - i / perLine) * cellHeight, 0);
	}
}

public class UIAnchor : MonoBehaviour
{
	public bool runOnlyOnce;
	public GameObject container;
}

public class SpringPanel : MonoBehaviour { }

public class UITooltip : MonoBehaviour
{
	public static void ShowText(string text) { Debug.Log("tooltip: " + text); }
}

public class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style;
	public float duration = 1;
	protected float elapsed;
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	void Update()
	{
		elapsed += Engine.deltaTime;
		float k = style == Style.Loop ? elapsed % duration / duration : Math.Min(elapsed / duration, 1);
		transform.localPosition = from + (to - from) * k;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Engine.Copy(prefab, parent.transform);
		go.transform.localPosition = Vector3.zero;
		return go;
	}
}
