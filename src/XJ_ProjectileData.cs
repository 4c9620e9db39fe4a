using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using System;

public class ProjectileData : ZendaRaObject
{
	/// <summary>
	/// 表中标识
	/// </summary>
	public string Id;
	
	
	/// <summary>
	/// 轨迹类型
	/// </summary>
	public PathType pathType;
	
	
	/// <summary>
	/// 攻击的目标队伍
	/// </summary>
	public AttackTeamType attackTeamType;
	
	
	/// <summary>
	/// 目标类型
	/// </summary>
	public AttackTargetType attackTargetType;
	
	
	/// <summary>
	/// 旋转类型
	/// </summary>
	public RotateType rotateType;
	
	
	/// <summary>
	/// 碰撞后是否穿过类型
	/// </summary>
	public PassThroughType passThroughType;
	
	
	/// <summary>
	/// 穿过次数（穿过类型非NONE时有效
	/// </summary>
	public int passnumber;
	
	
	/// <summary>
	/// 弹头与父体相对位置
	/// </summary>
	public Vector2 projectileOffset;
	
	
	/// <summary>
	/// 盒型
	/// </summary>
	public BoxType boxType;
	
	
	/// <summary>
	/// 弹头碰撞盒大小
	/// </summary>
	public Vector2 projectileBoxSize;
	
	
	/// <summary>
	/// 弹头角度
	/// </summary>
	public float degree;
	
	
	/// <summary>
	/// 弹头动画偏移
	/// </summary>
	public Vector2 particleOffset;
	
	
	/// <summary>
	/// 开启延迟
	/// </summary>
	public float delayTime;
	
	
	/// <summary>
	/// 最大飞行距离
	/// </summary>
	public float distance;
	
	
	/// <summary>
	/// 速度
	/// </summary>
	public float speed;
	
	
	/// <summary>
	/// 父体销毁时间
	/// </summary>
	public float parentShiftTime;
	
	
	/// <summary>
	/// 父体销毁时间后，自身偏移
	/// </summary>
	public float parentShift;
	
	
	/// <summary>
	/// 资源路径
	/// </summary>
	public string resourcePath;
	
	
	/// <summary>
	/// 弹头层级偏移
	/// </summary>
	public float particleLayerFactor;
	
	
	/// <summary>
	/// 伤害长度
	/// </summary>
	public int damageLength;
	
	
	/// <summary>
	/// 伤害宽度
	/// </summary>
	public string damageBoxs;
	
	
	/// <summary>
	/// 音效
	/// </summary>
	public string toneId;
	
	
	/// <summary>
	/// 发射特效
	/// </summary>
	public string launchEffectName;
	
	
	/// <summary>
	/// 特效是否保留在地面
	/// </summary>
	public bool groundRemain;
	
	
	public ProjectileData()
	{}
	
	public ProjectileData(string line)
	{
		// A row needs at least 24 tab-separated fields.
		string[] datas = line.Split('\t');
		Id = datas[0];
		// Each enum column is parsed as a float and then truncated to int, so "1.0" gives 1.
		pathType = (PathType)(int)float.Parse(datas[1]);
		attackTeamType = (AttackTeamType)(int)float.Parse(datas[2]);
		attackTargetType = (AttackTargetType)(int)float.Parse(datas[3]);
		rotateType = (RotateType)(int)float.Parse(datas[4]);
		passThroughType = (PassThroughType)(int)float.Parse(datas[5]);
		passnumber = int.Parse(datas[6]);
		// Vector2 cells are parsed by TableUtil.LoadVector2, which sets the component separator.
		projectileOffset = TableUtil.LoadVector2(datas[7]);
		boxType = (BoxType)(int)float.Parse(datas[8]);
		projectileBoxSize = TableUtil.LoadVector2(datas[9]);
		degree = float.Parse(datas[10]);
		particleOffset = TableUtil.LoadVector2(datas[11]);
		delayTime = float.Parse(datas[12]);
		distance = float.Parse(datas[13]);
		speed = float.Parse(datas[14]);
		parentShiftTime = float.Parse(datas[15]);
		parentShift = float.Parse(datas[16]);
		resourcePath = datas[17];
		particleLayerFactor = float.Parse(datas[18]);
		// damageLength must be integer text, while damageBoxs stays a raw string for later
		// parsing.
		damageLength = int.Parse(datas[19]);
		damageBoxs = datas[20];
		toneId = datas[21];
		launchEffectName = datas[22];
		// Only "0" gives false; any other text keeps the effect on the ground.
		groundRemain = (datas[23] == "0")?false:true;
		}
}

public class ProjectileDataManager
{
	/// <summary>
	/// Loads the ProjectileData table; each row becomes one projectile definition looked up by Id.
	/// </summary>
	public static void GenerateData(out List<ProjectileData> list, out Dictionary<string, ProjectileData> dictionary)
	{
		list = new List<ProjectileData>();
		dictionary = new Dictionary<string, ProjectileData>();
		var basepath = PathUtil.GetTableDataPath();
		var subpath = "ProjectileData";
		var alldata = string.Format("{0}{1}", basepath, subpath);
		var textasset = Resources.Load(alldata, typeof(TextAsset)) as TextAsset;

		var data = textasset.text.Split('\n');
		foreach (string iter in data)
		{
			var line = iter.Trim();
			if (line.Length > 0)
			{
				var dd = new ProjectileData(line);
				list.Add(dd);
			}
		}

		// Projectile ids must be unique or ToDictionary throws.
		dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
	}
}
