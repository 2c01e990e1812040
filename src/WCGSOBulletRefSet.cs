/*
 * Describes a bullet row: the sfx that draw it, its speed, and its width and length for collision.
 * It also holds the condition groups that end the bullet or check targets, and effect id lists
 * fired on range, activation and position hits, each activation list with its own delay. A target
 * cap and two flags decide what happens once that many targets are hit. WCGSOBulletRefSet points
 * at the "bullet" object in the game_refdata bundle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 子弹表
/// </summary>
	[Serializable]
	public class LANRARIABulletRefObj : _IALBasicRefObj
	{
	    public long id;
	    public List<long> sfx_id;       // sfx 可以为空,这时没有子弹
	    public long hit_sfx_id;         // 当子弹碰撞到障碍物之后, 生成对应的子弹结算特效
	    public int speed;               // 子弹速度单位是 m/s
	    public int width;               // 子弹宽度 碰撞检测用
	    public EWCGBulletType bullet_type;	// 子弹类型
	    public int bullet_length;       // 子弹长度   只有直线 方便碰撞检测
	    public WCGBothConditionGroupObj end_condition;  // 达成条件后 子弹消失
		public WCGBothConditionGroupObj check_tar_enable_condition;	// 检测目标是否可用
	    public List<long> range_effect_list;    // 作用范围效果列表
		// 激活效果延迟
		public int active_effect_delay_time;
	    public List<long> active_effect_list;   // 激活效果列表
		// 位置激活效果延迟
		public int active_pos_effect_delay_time;
		public List<long> active_pos_effect_list;   // 点激活效果列表
		// 目标数量
		public int max_target_quantity;
		// 目标到达最大时子弹是否直接tDone, 直接结束表现
		public bool max_hit_end;
		// 超过目标数量后忽略碰撞
		public bool max_hit_trigger;
	    
	    public long _refId 
	    {
	        get {
	            return id;
	        }
	    }
	} 
	
	public class WCGSOBulletRefSet : _TALSOBasicRefSet<LANRARIABulletRefObj>
	{
	    public static string assetPath 
	    {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName 
	    {
	        get 
	        {
	            return "bullet";
	        }
	    }
	}
