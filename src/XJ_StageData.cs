/*
 * Loads the StageData table, one stage per non-blank tab-separated line. Each stage holds a coin
 * reward, map, picture, description, next stage Id, preview entries, and monster Ids for three
 * waves. GenerateData returns the stages in file order and keyed by Id.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class StageData : ZendaRaObject
{
	/// <summary>
	/// 关卡难度标识 1-1,1-2,...
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 完成后奖励金额
	/// </summary>
	public int CoinReward;
	
	
	/// <summary>
	/// 每次出生几波怪物
	/// </summary>
	public int WaveCount;
	
	
	/// <summary>
	/// 地图
	/// </summary>
	public string Map;
	
	
	/// <summary>
	/// 第一波加载的怪物id
	/// </summary>
	public string[] FirstWave;
	
	
	/// <summary>
	/// 第二波加载的怪物id
	/// </summary>
	public string[] SecondWave;
	
	
	/// <summary>
	/// 第三波加载的怪物id
	/// </summary>
	public string[] ThirdWave;
	
	
	/// <summary>
	/// 图片
	/// </summary>
	public string Picture;
	
	
	/// <summary>
	/// 下一关的id
	/// </summary>
	public string NextLevel;
	
	
	/// <summary>
	/// 说明
	/// </summary>
	public string Description;
	
	
	/// <summary>
	/// levelPreview
	/// </summary>
	public string[] LevelPreview;
	
	
	public StageData()
	{}
	
	public StageData(string line)
	{
		string[] datas = line.Split('\t');
		Id = datas[0];
		CoinReward = int.Parse(datas[1]);
		WaveCount = int.Parse(datas[2]);
		Map = datas[3];
		// Each wave cell becomes a string array through TableUtil.LoadStringArray. There are
		// always three wave columns, and the constructor does not use WaveCount when reading them.
		FirstWave = TableUtil.LoadStringArray(datas[4]);
		SecondWave = TableUtil.LoadStringArray(datas[5]);
		ThirdWave = TableUtil.LoadStringArray(datas[6]);
		Picture = datas[7];
		NextLevel = datas[8];
		Description = datas[9];
		// Column 10 is the last cell read, so a row needs eleven cells.
		LevelPreview = TableUtil.LoadStringArray(datas[10]);
		}
}

public class StageDataManager
{
	public static void GenerateData(out List<StageData> list, out Dictionary<string, StageData> dictionary)
	{
		list = new List<StageData>();
		dictionary = new Dictionary<string, StageData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "StageData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		// The path is the table data path from PathUtil joined directly with "StageData"; this
		// code adds no separator between them.
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new StageData(line);
				list.Add(dd);
			}
		}

		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
