/*
 * Reads the NPCData table asset and turns each non-blank tab-separated line into an NPCData record
 * with combat stats, AI group, skin and drop settings. GenerateData returns the records both as a
 * list in file order and as a dictionary keyed by Id.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class NPCData : ZendaRaObject
{
	/// <summary>
	/// 标识
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 单机id
	/// </summary>
	public string characterId;
	
	
	/// <summary>
	/// 攻击
	/// </summary>
	public int attack;
	
	
	/// <summary>
	/// 防御
	/// </summary>
	public int defence;
	
	
	/// <summary>
	/// 生命
	/// </summary>
	public int hp;
	
	
	/// <summary>
	/// AI组id
	/// </summary>
	public string aiId;
	
	
	/// <summary>
	/// 皮肤模型名
	/// </summary>
	public string skinName;
	
	
	/// <summary>
	/// 掉落包ID
	/// </summary>
	public string dropPackageId;
	
	
	/// <summary>
	/// 获得几率
	/// </summary>
	public float dropChance;
	
	
	public NPCData()
	{}
	
	public NPCData(string line)
	{
		// Cells are read by position 0 to 8, so the table's column order must match these
		// assignments; extra cells are ignored.
		string[] datas = line.Split('\t');
		Id = datas[0];
		characterId = datas[1];
		attack = int.Parse(datas[2]);
		defence = int.Parse(datas[3]);
		hp = int.Parse(datas[4]);
		aiId = datas[5];
		skinName = datas[6];
		dropPackageId = datas[7];
		dropChance = float.Parse(datas[8]);
		}
}

public class NPCDataManager
{
	public static void GenerateData(out List<NPCData> list, out Dictionary<string, NPCData> dictionary)
	{
		list = new List<NPCData>();
		dictionary = new Dictionary<string, NPCData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "NPCData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			// Trim strips the carriage return that Split('\n') leaves on CRLF files and turns
			// whitespace-only lines into empty ones, which are then skipped.
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new NPCData(line);
				list.Add(dd);
			}
		}

		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
