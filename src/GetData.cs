using UnityEngine;
using System.Xml;//操作XML文件
using System.Collections.Generic;
//数据读取及处理

public partial class GetData  {
	//order字典
	 public Dictionary<string,string> MyDic; 
	
}
