/*
 * Reads the SignInData table into records that each hold an icon name with diamond and gold
 * amounts. GenerateData splits the asset into lines, builds one record per non-blank line, and
 * then keys the records by Id.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class SignInData : ZendaRaObject
{
	/// <summary>
	/// 储存ID
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 图标
	/// </summary>
	public string icon;
	
	
	/// <summary>
	/// 钻石数量
	/// </summary>
	public int diamondCount;
	
	
	/// <summary>
	/// 金币数量
	/// </summary>
	public int goldCount;
	
	
	public SignInData()
	{}
	
	public SignInData(string line)
	{
		// A row needs at least four tab-separated cells; extra cells are ignored.
		string[] datas = line.Split('\t');
		Id = datas[0];
		icon = datas[1];
		diamondCount = int.Parse(datas[2]);
		goldCount = int.Parse(datas[3]);
		}
}

public class SignInDataManager
{
	public static void GenerateData(out List<SignInData> list, out Dictionary<string, SignInData> dictionary)
	{
		list = new List<SignInData>();
		dictionary = new Dictionary<string, SignInData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "SignInData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new SignInData(line);
				list.Add(dd);
			}
		}

		// The list keeps file order, while the dictionary gives lookup by Id; a repeated Id makes
		// ToDictionary throw.
		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
