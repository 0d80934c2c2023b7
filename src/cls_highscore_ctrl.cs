/*
 * Builds a paged high-score list from a remote service. Awake requests page 1, and GetScores
 * parses the XML reply into _dir and raises ttLoad. Update then calls LoadList, which adds one
 * grid item per entry, clears _dir and repositions the grid. LoadMore requests the next page while
 * _stt_load stays within the page count read from the reply. Start separately probes connectivity
 * and shows a message when the probe fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
using UnityEngine;

public class cls_highscore_ctrl : MonoBehaviour
{
	public GameObject _go_root_grid;

	public GameObject _go_item;

	/// <summary>
	/// Holds the page count as text, parsed by GetScores; empty counts as "1".
	/// </summary>
	private string _str_total;

	/// <summary>
	/// The current page number, starting at 1 and raised by LoadMore.
	/// </summary>
	private int _stt_load = 1;

	/// <summary>
	/// Set once _dir holds a parsed page; Update consumes it through LoadList.
	/// </summary>
	private bool ttLoad;

	/// <summary>
	/// Keyed by position within the current page. LoadList must clear it before the next page is
	/// parsed, or Add throws on a repeated key.
	/// </summary>
	public Dictionary<int, TopPlayerData> _dir;

	private GameObject _go_loading;

	public Vector2 _size;

	public cls_highscore_ctrl()
	{
		this._dir = new Dictionary<int, TopPlayerData>();
	}

	private void Awake()
	{
		this._size = GameObject.FindWithTag("scollview").GetComponent<UIPanel>().GetViewSize();
		this._go_loading = GameObject.FindWithTag("loading");
		base.StartCoroutine(this.GetScores(string.Concat(cls_public.urlTopPlayer, 1)));
	}

	/// <summary>
	/// Blocks until the response arrives and reads at most 80 characters. It then appends all 80
	/// array slots, so a short body is padded with null characters. Any exception, or a status
	/// outside the checked range, yields an empty string.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string str = string.Empty;
		HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(resource);
		try
		{
			using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
			{
				if (((int)response.StatusCode < 299) && ((int)response.StatusCode >= 200))
				{
					using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
					{
						char[] chrArray = new char[80];
						streamReader.Read(chrArray, 0, chrArray.Length);
						char[] chrArray1 = chrArray;
						for (int i = 0; i < chrArray1.Length; i++)
						{
							str = string.Concat(str, chrArray1[i]);
						}
					}
				}
			}
		}
		catch
		{
			str = string.Empty;
		}
		return str;
	}

	private IEnumerator GetScores(string _url)
	{
		if (string.IsNullOrEmpty(this._str_total))
		{
			this._str_total = "1";
		}
		// Past the last page no request is made; for example, _stt_load 4 with _str_total "3" ends
		// at once.
		if (this._stt_load <= int.Parse(this._str_total))
		{
			WWW hs_get = new WWW(_url);
			yield return hs_get;
			if (hs_get.error != null)
			{
				UITooltip.ShowText(string.Concat("There was an error getting the high score: ", hs_get.error));
			}
			else
			{
				this._str_total = hs_get.text;
				// Takes the text between the first pair of quotes after count=, so count="3"
				// yields "3". If count= is absent, IndexOf gives -1 and Substring throws, which
				// ends the coroutine.
				this._str_total = hs_get.text.Substring(hs_get.text.IndexOf("count=")).Split(new char[] { '\"' })[1];
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.LoadXml(hs_get.text);
				TopPlayerData topPlayerDatum = default(TopPlayerData);
				// Entries are the children of the document's last node. Each entry has six
				// children read by position: id, name, score, email, mark and pos.
				XmlNodeList childNodes = xmlDocument.LastChild.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					XmlNode item = childNodes[i];
					topPlayerDatum._id = (item.ChildNodes[0]).InnerText;
					topPlayerDatum._name = (item.ChildNodes[1]).InnerText;
					topPlayerDatum._score = (item.ChildNodes[2]).InnerText;
					topPlayerDatum._email = (item.ChildNodes[3]).InnerText;
					topPlayerDatum._mark = (item.ChildNodes[4]).InnerText;
					topPlayerDatum._pos = (item.ChildNodes[5]).InnerText;
					this._dir.Add(i, topPlayerDatum);
				}
				this.ttLoad = true;
			}
		}
	}

	private void LoadList()
	{
		for (int i = 0; i < this._dir.Count; i++)
		{
			GameObject gameObject = NGUITools.AddChild(this._go_root_grid, this._go_item);
			// Scales by the view size relative to 418 by 574; for example, an 836 by 574 view
			// gives a scale of 2 by 1.
			gameObject.transform.localScale = new Vector3(this._size.x / 418f, this._size.y / 574f, 1f);
			// Ranks continue across pages: on page 2, i = 0 gives item31 and rank 31. On page 1
			// both branches below give i + 1.
			gameObject.name = string.Concat("item", i + 1 + (this._stt_load - 1) * 30);
			if (this._stt_load != 1)
			{
				gameObject.GetComponentsInChildren<UILabel>()[2].text = (i + 1 + (this._stt_load - 1) * 30).ToString();
			}
			else
			{
				gameObject.GetComponentsInChildren<UILabel>()[2].text = (i + 1).ToString();
			}
			// Label order follows GetComponentsInChildren: index 0 is the name, 1 the score and 2
			// the rank.
			gameObject.GetComponentsInChildren<UILabel>()[1].text = this._dir[i]._score;
			gameObject.GetComponentsInChildren<UILabel>()[0].text = this._dir[i]._name;
		}
		this._dir.Clear();
		this.ttLoad = false;
		this._go_root_grid.GetComponent<UIGrid>().Reposition();
		if (!base.GetComponent<SpringPanel>())
		{
			base.gameObject.AddComponent<SpringPanel>();
		}
		else
		{
			(base.GetComponent<SpringPanel>()).enabled = true;
		}
	}

	private void LoadMore()
	{
		this._stt_load++;
		base.StartCoroutine(this.GetScores(string.Concat(cls_public.urlTopPlayer, this._stt_load)));
	}

	private void Start()
	{
		this._go_loading = GameObject.FindGameObjectWithTag("loading");
		this._go_loading.GetComponent<UILabel>().text = string.Empty;
		// Only an empty probe result counts as offline. The request started in Awake runs either
		// way.
		if (this.GetHtmlFromUri("http://google.com") == string.Empty)
		{
			this._go_loading.transform.position = base.transform.position;
			this._go_loading.GetComponent<UILabel>().text = "Please Connect To The Internet !";
		}
	}

	private void Update()
	{
		if (this.ttLoad)
		{
			this.LoadList();
		}
	}

	public struct TopPlayerData
	{
		public string _id;

		public string _name;

		public string _score;

		public string _email;

		public string _mark;

		public string _pos;
	}
}
