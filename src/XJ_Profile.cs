/*
 * Holds the player's save profile and keeps it on disk as a protobuf file under
 * Application.persistentDataPath. ProfileManager builds each Profile from a row of the Profile
 * table. The constructor then either writes that row out as the first save or, if a save file
 * already exists, replaces the row values with the saved ones. After that, assigning any public
 * property stores the new value and rewrites the whole file through WriteToProtobuf.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;
using Google.Protobuf;

public class Profile : ZendaRaObject
{
	/// <summary>
	/// 角色ID
	/// </summary>
	private string _Id;
	public string Id
	{
		get
		{
			return _Id;
		}

		set
		{
			_Id = value;
			WriteToProtobuf();
		}
	}
	
	
	/// <summary>
	/// 已有英雄
	/// </summary>
	private string[] _AlreadyOwnedMonster;
	public string[] AlreadyOwnedMonster
	{
		get
		{
			return _AlreadyOwnedMonster;
		}

		set
		{
			_AlreadyOwnedMonster = value;
			// SortArray runs on every assignment before the save, so the file holds the array as
			// SortArray leaves it.
			_AlreadyOwnedMonster.SortArray();
			WriteToProtobuf();
		}
	}
	
	
	/// <summary>
	/// 战斗英雄
	/// </summary>
	private string[] _BattleMonster;
	public string[] BattleMonster
	{
		get
		{
			return _BattleMonster;
		}

		set
		{
			_BattleMonster = value;
			WriteToProtobuf();
		}
	}
	
	
	/// <summary>
	/// 游戏进度
	/// </summary>
	private string _GameLevel;
	public string GameLevel
	{
		get
		{
			return _GameLevel;
		}

		set
		{
			_GameLevel = value;
			WriteToProtobuf();
		}
	}
	
	
	/// <summary>
	/// 无尽镜像分数
	/// </summary>
	private string _EndlessScore;
	public string EndlessScore
	{
		get
		{
			return _EndlessScore;
		}

		set
		{
			_EndlessScore = value;
			WriteToProtobuf();
		}
	}
	
	
	/// <summary>
	/// 出战数量
	/// </summary>
	private int _BattlePlacesCount;
	public int BattlePlacesCount
	{
		get
		{
			return _BattlePlacesCount;
		}

		set
		{
			_BattlePlacesCount = value;
			WriteToProtobuf();
		}
	}
	
	
	/// <summary>
	/// 金币
	/// </summary>
	private int _Coins;
	public int Coins
	{
		get
		{
			return _Coins;
		}

		set
		{
			_Coins = value;
			// GoldRefresh listeners are notified before the file is written, but _Coins already
			// holds the new value when they run.
			Singleton<XJEventManager>.Instance.PostNotification("GoldRefresh", null, null);
			WriteToProtobuf();
		}
	}
	
	
	/// <summary>
	/// 看广告
	/// </summary>
	private int _Ads;
	public int Ads
	{
		get
		{
			return _Ads;
		}

		set
		{
			_Ads = value;
			Singleton<XJEventManager>.Instance.PostNotification("RefreshAds", null, null);
			WriteToProtobuf();
					// adsRefreshEvent runs only after the save, and is skipped while no handler is
					// attached.
					if (adsRefreshEvent != null)
			{
				adsRefreshEvent();
			}
			}
	}
	
	public Action adsRefreshEvent;
	private string filePath;
	
	public Profile()
	{}
	
	public Profile(string line)
	{
		string[] datas = line.Split('\t');
		// Values go to the backing fields, not the properties, so loading a row neither posts
		// notifications nor rewrites the file once per field.
		_Id = datas[0];
		_AlreadyOwnedMonster = TableUtil.LoadStringArray(datas[1]);
		_BattleMonster = TableUtil.LoadStringArray(datas[2]);
		_GameLevel = datas[3];
		_EndlessScore = datas[4];
		_BattlePlacesCount = int.Parse(datas[5]);
		_Coins = int.Parse(datas[6]);
		_Ads = int.Parse(datas[7]);
		// The file name uses the Id from the table row, so Id "1" gives Profile_1. filePath must
		// be set before either protobuf call below.
		filePath = Application.persistentDataPath + "/Profile_" + Id;
		if (!File.Exists(filePath))
		{
			WriteToProtobuf();
		}
		else
		{
			// The saved values replace every field read from the row, so later table edits do not
			// reach a profile that already has a save file.
			ReadFromProtobuf();
		}
		
		}
	public void ReadFromProtobuf()
	{
		var bytes = File.ReadAllBytes(filePath);
		LocalProto.ProfileLocalPB proto = LocalProto.ProfileLocalPB.Parser.ParseFrom(bytes);
		_Id = proto.Id;
		_AlreadyOwnedMonster = TableUtil.LoadStringArray(proto.AlreadyOwnedMonster);
		_BattleMonster = TableUtil.LoadStringArray(proto.BattleMonster);
		_GameLevel = proto.GameLevel;
		_EndlessScore = proto.EndlessScore;
		_BattlePlacesCount = proto.BattlePlacesCount;
		_Coins = proto.Coins;
		_Ads = proto.Ads;
	}
	public void WriteToProtobuf()
	{
		LocalProto.ProfileLocalPB proto = new LocalProto.ProfileLocalPB();	
		proto.Id = _Id;
		// Each array is stored as a single string and is turned back into an array with
		// LoadStringArray when read.
		proto.AlreadyOwnedMonster = TableUtil.ToString(_AlreadyOwnedMonster);
		proto.BattleMonster = TableUtil.ToString(_BattleMonster);
		proto.GameLevel = _GameLevel;
		proto.EndlessScore = _EndlessScore;
		proto.BattlePlacesCount = _BattlePlacesCount;
		proto.Coins = _Coins;
		proto.Ads = _Ads;
		using (MemoryStream stream = new MemoryStream()) 
		{
			proto.WriteTo(stream);
			File.WriteAllBytes(filePath, stream.ToArray());
		}
	}
}

public class ProfileManager
{
	public static void GenerateData(out List<Profile> list, out Dictionary<string, Profile> dictionary)
	{
		list = new List<Profile>();
		dictionary = new Dictionary<string, Profile>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "Profile";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new Profile(line);
				list.Add(dd);
			}
		}

		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
