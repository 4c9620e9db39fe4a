using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class GlobalData : ZendaRaObject
{
	/// <summary>
	/// id
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// values
	/// </summary>
	public float[] value;
	
	
	public GlobalData()
	{}
	
	public GlobalData(string line)
	{
		// Needs at least 2 fields; value is a ',' separated list of numbers.
		string[] datas = line.Split('\t');
		Id = datas[0];
		value = TableUtil.LoadFloatArray(datas[1]);
		}
}

public class GlobalDataManager
{
	/// <summary>
	/// Loads the GlobalData table: global settings looked up by Id, such as "20", the price of a
	/// monster in the shop.
	/// </summary>
	public static void GenerateData(out List<GlobalData> list, out Dictionary<string, GlobalData> dictionary)
	{
		list = new List<GlobalData>();
		dictionary = new Dictionary<string, GlobalData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "GlobalData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new GlobalData(line);
				list.Add(dd);
			}
		}

		// Global data ids must be unique or ToDictionary throws.
		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
