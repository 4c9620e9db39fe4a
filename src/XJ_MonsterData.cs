using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class MonsterData : ZendaRaObject
{
	/// <summary>
	/// 怪物ID
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 品质
	/// </summary>
	public int quality;
	
	
	/// <summary>
	/// 怪物名
	/// </summary>
	public string name;
	
	
	/// <summary>
	/// 怪物介绍
	/// </summary>
	public string describe;
	
	
	/// <summary>
	/// 数量
	/// </summary>
	public int count;
	
	
	/// <summary>
	/// 出生后第一次攻击间隙：单位：秒
	/// </summary>
	public float bornGap;
	
	
	/// <summary>
	/// 单位类型
	/// </summary>
	public CharacterType selfType;
	
	
	/// <summary>
	/// 前进速度
	/// </summary>
	public float speedforward;
	
	
	/// <summary>
	/// 后退速度
	/// </summary>
	public float speedback;
	
	
	/// <summary>
	/// 警告距离
	/// </summary>
	public float warningDistance;
	
	
	/// <summary>
	/// 警告速度
	/// </summary>
	public float speedwarning;
	
	
	/// <summary>
	/// 警告动作
	/// </summary>
	public string warningAnim;
	
	
	/// <summary>
	/// 1号攻击距离
	/// </summary>
	public float[] attackDistance1;
	
	
	/// <summary>
	/// 模型名
	/// </summary>
	public string resourceFileName;
	
	
	/// <summary>
	/// 普通攻击id
	/// </summary>
	public string attackId1;
	
	
	/// <summary>
	/// 技能攻击id
	/// </summary>
	public string attackId2;
	
	
	/// <summary>
	/// 技能说明
	/// </summary>
	public string Skill;
	
	
	/// <summary>
	/// 死亡的方式：消失，闪现
	/// </summary>
	public DeathType deathType;
	
	
	/// <summary>
	/// 质量
	/// </summary>
	public float Mass;
	
	
	/// <summary>
	/// 死亡特效名称
	/// </summary>
	public string DeathSpecialEffect;
	
	
	/// <summary>
	/// 死亡音效
	/// </summary>
	public string deathTone;
	
	
	/// <summary>
	/// sortingOrder的偏移
	/// </summary>
	public int SortingOrder;
	
	
	/// <summary>
	/// 售卖价格
	/// </summary>
	public int SellingPrice;
	
	
	/// <summary>
	/// 缩放比
	/// </summary>
	public float Scale;
	
	
	/// <summary>
	/// 暴击率
	/// </summary>
	public float Crit;
	
	
	public MonsterData()
	{}
	
	public MonsterData(string line)
	{
		// Needs at least 25 tab-separated fields per row.
		string[] datas = line.Split('\t');
		Id = datas[0];
		quality = int.Parse(datas[1]);
		name = datas[2];
		describe = datas[3];
		count = int.Parse(datas[4]);
		bornGap = float.Parse(datas[5]);
		// Enum columns accept integer or float text; "3.0" becomes 3, and values outside the enum
		// are still cast without any check.
		selfType = (CharacterType)(int)float.Parse(datas[6]);
		speedforward = float.Parse(datas[7]);
		speedback = float.Parse(datas[8]);
		warningDistance = float.Parse(datas[9]);
		speedwarning = float.Parse(datas[10]);
		warningAnim = datas[11];
		// Field 12 is parsed by TableUtil.LoadFloatArray, so its inner separator format is set
		// there and not here.
		attackDistance1 = TableUtil.LoadFloatArray(datas[12]);
		resourceFileName = datas[13];
		attackId1 = datas[14];
		attackId2 = datas[15];
		Skill = datas[16];
		deathType = (DeathType)(int)float.Parse(datas[17]);
		Mass = float.Parse(datas[18]);
		DeathSpecialEffect = datas[19];
		deathTone = datas[20];
		SortingOrder = int.Parse(datas[21]);
		// count, SortingOrder and SellingPrice must be whole numbers, because int.Parse rejects
		// text such as "10.0".
		SellingPrice = int.Parse(datas[22]);
		Scale = float.Parse(datas[23]);
		Crit = float.Parse(datas[24]);
		}
}

public class MonsterDataManager
{
	/// <summary>
	/// Loads the MonsterData table into a list that keeps file order, plus a map keyed by Id.
	/// </summary>
	public static void GenerateData(out List<MonsterData> list, out Dictionary<string, MonsterData> dictionary)
	{
		list = new List<MonsterData>();
		dictionary = new Dictionary<string, MonsterData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "MonsterData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new MonsterData(line);
				list.Add(dd);
			}
		}

		// A repeated monster Id throws here, after every row has already been parsed.
		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
