using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class GuideData : ZendaRaObject
{
	/// <summary>
	/// 向导ID
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 下一步向导ID
	/// </summary>
	public string NextID;
	
	
	/// <summary>
	/// 是否符合条件就会自动触发
	/// </summary>
	public bool Type;
	
	
	/// <summary>
	/// 激活条件
	/// </summary>
	public int ActivateCondition;
	
	
	/// <summary>
	/// 触发关联的游戏数据
	/// </summary>
	public string ConditionCount;
	
	
	/// <summary>
	/// 该环节结束ID
	/// </summary>
	public string IDCanBeEnded;
	
	
	/// <summary>
	/// 直接跳转的ID
	/// </summary>
	public string IDJump;
	
	
	/// <summary>
	/// 是否只能触摸某一按钮
	/// </summary>
	public bool touchButton;
	
	
	/// <summary>
	/// 图片路径
	/// </summary>
	public string imagePath;
	
	
	/// <summary>
	/// 需要遮挡高亮部分所在模块
	/// </summary>
	public string AreaName;
	
	
	/// <summary>
	/// 是否需要加载指引手
	/// </summary>
	public bool haveAHand;
	
	
	/// <summary>
	/// 指引手旋转方向
	/// </summary>
	public float handRotate;
	
	
	/// <summary>
	/// x方向位移
	/// </summary>
	public int handOffsetX;
	
	
	/// <summary>
	/// y方向位移
	/// </summary>
	public int handOffsetY;
	
	
	/// <summary>
	/// 是否需要加载对话框
	/// </summary>
	public bool haveAConverstation;
	
	
	/// <summary>
	/// 对话框位置的水平偏移
	/// </summary>
	public int converstationOffsetX;
	
	
	/// <summary>
	/// 对话框位置的垂直偏移
	/// </summary>
	public int converstationOffsetY;
	
	
	/// <summary>
	/// 是否水平翻转
	/// </summary>
	public bool converstationRotate;
	
	
	/// <summary>
	/// 对话框
	/// </summary>
	public string converstationContext;
	
	
	/// <summary>
	/// 是否加载遮罩
	/// </summary>
	public bool haveAMask;
	
	
	/// <summary>
	/// 遮罩是否要完全遮挡
	/// </summary>
	public bool isMaskOpaque;
	
	
	public GuideData()
	{}
	
	public GuideData(string line)
	{
		// Columns are read by fixed position, so a row needs at least 21 tab-separated fields; a
		// shorter row throws IndexOutOfRangeException and stops the whole table load.
		string[] datas = line.Split('\t');
		Id = datas[0];
		NextID = datas[1];
		// Only the exact text "0" gives false; any other value, including "false" or an empty
		// cell, reads as true.
		Type = (datas[2] == "0")?false:true;
		ActivateCondition = int.Parse(datas[3]);
		ConditionCount = datas[4];
		IDCanBeEnded = datas[5];
		IDJump = datas[6];
		touchButton = (datas[7] == "0")?false:true;
		imagePath = datas[8];
		AreaName = datas[9];
		haveAHand = (datas[10] == "0")?false:true;
		// float.Parse and int.Parse use the current culture, so a decimal separator other than "."
		// can make these columns fail or read differently.
		handRotate = float.Parse(datas[11]);
		handOffsetX = int.Parse(datas[12]);
		handOffsetY = int.Parse(datas[13]);
		haveAConverstation = (datas[14] == "0")?false:true;
		converstationOffsetX = int.Parse(datas[15]);
		converstationOffsetY = int.Parse(datas[16]);
		converstationRotate = (datas[17] == "0")?false:true;
		converstationContext = datas[18];
		haveAMask = (datas[19] == "0")?false:true;
		isMaskOpaque = (datas[20] == "0")?false:true;
		}
}

public class GuideDataManager
{
	/// <summary>
	/// Builds a fresh list and id map from the GuideData table; the dictionary assigned up front is
	/// replaced once every row has parsed.
	/// </summary>
	public static void GenerateData(out List<GuideData> list, out Dictionary<string, GuideData> dictionary)
	{
		list = new List<GuideData>();
		dictionary = new Dictionary<string, GuideData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "GuideData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		// Each line is trimmed, so a trailing "\r" from Windows line endings is removed and blank
		// lines are skipped.
		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new GuideData(line);
				list.Add(dd);
			}
		}

		// ToDictionary throws ArgumentException on a repeated Id, so ids must be unique across the
		// table.
		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
