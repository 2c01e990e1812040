using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
/// <summary>
/// 效果作用类定义
/// </summary>
    [Serializable]
    /// <summary>
    /// 效果数据结构
    /// </summary>
	public class LANRARIAEffectRefObj : _IALBasicRefObj
	{
	    public long id;
		public List<long> sfx_id;           //子弹激活需要开启的 特效, 特效不需要考虑旋转方向
		public int relation_type;			// 作用关系类型 psd_person type
		public bool is_target_rel;			// 是否基准目标原点
		/// <summary>
		/// 0 none, 1 rectangle, 2 circle.
		/// </summary>
		public EWCGEffectRangeType range_type;		//范围类型 0 无 1 矩形 2 圆形
		public EWCGEffectRangeSelectPos range_pos;	// 范围选择类型
		public int width;			//阔
		public int height;			//高
		public EWCGSortCondition sort_condition;	// 	作用目标排序条件
		/// <summary>
		/// 0 is treated as 1 target.
		/// </summary>
		public int effect_target_count;     //多重目标范围判定 最大的作用数量 如果为 0 默认为1 溅射效果控制参数
		public WCGBothConditionGroupObj condition_info_list;
	    public List<WCGEffectSerializeInfo> effect_info_list;   // 子效果结构体数组
		public bool select_all;	// 选择全部，循环stask的时候用
		public bool without_target;	// 无目标
		public bool use_crit;		// 是否是暴击
		public bool use_dodge;		// 是否是闪避
		public bool shield_statistics;	// 护盾统计
		/// <summary>
		/// Chance out of 10000 for applying the sub-effects.
		/// </summary>
		public float effect_info_list_chance;        // 子效果判定几率 0-10000
	    
		public long _refId 
		{
			get
			{
			    return id;
			}
		}
	}
	
	public class WCGSOEffectRefSet : _TALSOBasicRefSet<LANRARIAEffectRefObj>
	{        
	    public static string assetPath 
	    {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName 
	    {
	        get {
	            return "effect";
	        }
	    }
	}
