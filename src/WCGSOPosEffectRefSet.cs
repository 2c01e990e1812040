/*
 * Describes a position effect row: one sfx id, a statistics flag, a single condition group and a
 * list of sub-effects, keyed by id. WCGSOPosEffectRefSet points at the "pos_effect" object in the
 * game_refdata bundle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
/// <summary>
/// 点效果定义
/// </summary>
	[Serializable]
    /// <summary>
    /// 效果数据结构
    /// </summary>
	public class LANRARIAPosEffectRefObj : _IALBasicRefObj
	{
		public long id;
		public long sfx_id;				//子弹激活需要开启的 特效, 特效不需要考虑旋转方向
		public bool need_statistics;
		public WCGSingleConditionGroupObj condition_info_list;
	    public List<WCGPosEffectSerializeInfo> effect_info_list;   // 子效果结构体数组
		
		public long _refId
		{
			get {
				return id;
			}
		}
	}
	
	public class WCGSOPosEffectRefSet : _TALSOBasicRefSet<LANRARIAPosEffectRefObj>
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
	            return "pos_effect";
	        }
	    }
	}
