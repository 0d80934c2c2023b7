using UnityEngine;
using System.Xml;//操作XML文件
using System.Collections.Generic;
//数据读取及处理

public partial class GetData  {
	//order字典
	 public Dictionary<string,string> MyDic; 
	
	// One level of Resources/levels, its entries in the file's order.
	public Dictionary<string,string> GetDic (int level) {
		MyDic = new Dictionary<string,string> ();
		XmlDocument xml = new XmlDocument ();
		xml.LoadXml (Resources.Load<TextAsset> ("levels").text);
		foreach (XmlElement item in xml.SelectNodes ("/levels/level[@id='" + level + "']/item")) {
			MyDic.Add (item.GetAttribute ("key"), item.GetAttribute ("value"));
		}
		return MyDic;
	}
}
