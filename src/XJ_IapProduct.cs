/*
 * Loads the IapProduct table, a tab-separated text asset, into product records and indexes them by
 * Id. GenerateData reads the asset line by line and passes each non-blank line to the string
 * constructor, which maps columns 0 to 5 onto the fields.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class IapProduct : ZendaRaObject
{
	/// <summary>
	/// 商品ID
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 产品Key
	/// </summary>
	public string IapKey;
	
	
	/// <summary>
	/// 价格
	/// </summary>
	public float Price;
	
	
	/// <summary>
	/// 价格Tag
	/// </summary>
	public string PriceTag;
	
	
	/// <summary>
	/// 物品类型
	/// </summary>
	public IapProductType ObjectType;
	
	
	/// <summary>
	/// 物品ID
	/// </summary>
	public string ObjectId;
	
	
	public IapProduct()
	{}
	
	public IapProduct(string line)
	{
		string[] datas = line.Split('\t');
		Id = datas[0];
		IapKey = datas[1];
		Price = float.Parse(datas[2]);
		PriceTag = datas[3];
		// The cell is parsed as a float and then truncated to int, so "2" and "2.0" both give enum
		// value 2.
		ObjectType = (IapProductType)(int)float.Parse(datas[4]);
		ObjectId = datas[5];
		}
}

public class IapProductManager
{
	public static void GenerateData(out List<IapProduct> list, out Dictionary<string, IapProduct> dictionary)
	{
		list = new List<IapProduct>();
		dictionary = new Dictionary<string, IapProduct>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "IapProduct";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new IapProduct(line);
				list.Add(dd);
			}
		}

		// ToDictionary throws if two rows share an Id, so Ids must be unique in the table.
		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
