/*
 * Loads the RechargeData table, where each non-blank tab-separated line maps a row Id to a diamond
 * count and a rechargeId. It returns the rows as a list in file order and as a dictionary keyed by
 * Id.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class RechargeData : ZendaRaObject
{
	/// <summary>
	/// id
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 钻石数量
	/// </summary>
	public int diamondCount;
	
	
	/// <summary>
	/// 对应商城ID
	/// </summary>
	public string rechargeId;
	
	
	public RechargeData()
	{}
	
	public RechargeData(string line)
	{
		string[] datas = line.Split('\t');
		Id = datas[0];
		// int.Parse throws on an empty or non-numeric cell, which stops the load of the whole
		// table.
		diamondCount = int.Parse(datas[1]);
		rechargeId = datas[2];
		}
}

public class RechargeDataManager
{
	public static void GenerateData(out List<RechargeData> list, out Dictionary<string, RechargeData> dictionary)
	{
		list = new List<RechargeData>();
		dictionary = new Dictionary<string, RechargeData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "RechargeData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new RechargeData(line);
				list.Add(dd);
			}
		}

		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
