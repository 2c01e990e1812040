/*
 * Defines the buff table row and the small structures its columns are parsed into. Buff sfx
 * settings come from a string split by '|' into an ally part and an enemy part, then by ';' into
 * layers and by ':' into ids. getRelationSfx later picks one layer for a relation, falling back to
 * the ally list when no enemy list was given. readBuffInfoList parses a separate "id:time:layer"
 * list and fills in defaults for missing parts. WCGSOBuffRefSet names the bundle and the object
 * that hold the rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// buff表
/// </summary>
	[Serializable]
	public class WCGBUGGLayerSFXIdObj
	{
	    // 不同层 对应的sfx
	    public List<long> sfxIdList;
	}

	[Serializable]
	public class LANRARIABuffSFXIdInfoObj
	{
		public List<WCGBUGGLayerSFXIdObj> allySfxIdList;	// 持有 对方 buff sfx
		public List<WCGBUGGLayerSFXIdObj> enemySfxIdList;	// 持有 敌方 buff sfx

		/// <summary>
		/// Layers are 1-based and clamped to the list size: with 3 entries, _layer 5 returns the
		/// entry at index 2, and a _layer of 0 or less returns null. ENEMY uses enemySfxIdList only
		/// when it has entries. Every other relation, and an enemy whose list is empty or null,
		/// uses allySfxIdList, which must then be set.
		/// </summary>
		public WCGBUGGLayerSFXIdObj getRelationSfx(EWCGRelationType _relation, int _layer) {
			List<WCGBUGGLayerSFXIdObj> list = null;
			if( _relation == EWCGRelationType.ENEMY ) {
				if( enemySfxIdList != null && enemySfxIdList.Count > 0 ) {
					list = enemySfxIdList;
				} else {
					list = allySfxIdList;
				}
			} else {
				list = allySfxIdList;
			}
			int layer = Mathf.Min(list.Count, _layer);
			if( layer <= 0 ) {
				return null;
			}
			return list[layer-1];
		}

		/// <summary>
		/// The input "1:2;3|4" gives ally layers [1,2] and [3] and an enemy layer [4]. Any third
		/// '|' part is ignored. Every piece goes through long.Parse, so a blank piece such as one
		/// after a trailing ';' throws.
		/// </summary>
		public static LANRARIABuffSFXIdInfoObj readBuffSFXInfoList(string _str)
		{
			if(string.IsNullOrEmpty(_str))
			{
				return null;
			}

			LANRARIABuffSFXIdInfoObj result = new LANRARIABuffSFXIdInfoObj();
			string[] sfxInfoAry = _str.Split('|');

			// 读取己方盟友sfxid列表
			if(sfxInfoAry.Length > 0)
			{
				// -1 为不播特效
				result.allySfxIdList = new List<WCGBUGGLayerSFXIdObj>();
				string[] layerAry = sfxInfoAry[0].Split(';');

				WCGBUGGLayerSFXIdObj layerInfo = null;
				string[] layerInfoAry = null;

				for(var i = 0; i < layerAry.Length; i ++)
				{
					layerInfo = new WCGBUGGLayerSFXIdObj();
					layerInfo.sfxIdList = new List<long>();
					layerInfoAry = layerAry[i].Split(':');

					for(int j = 0; j < layerInfoAry.Length; j ++)
					{
						layerInfo.sfxIdList.Add(long.Parse(layerInfoAry[j]));
					}

					result.allySfxIdList.Add(layerInfo);
				}
			}

			// 读取地方buff SFX
			if(sfxInfoAry.Length > 1)
			{
				// Without a '|' the enemy list stays null, and getRelationSfx treats that the same
				// as an empty list.
				result.enemySfxIdList = new List<WCGBUGGLayerSFXIdObj>();
				string[] layerAry = sfxInfoAry[1].Split(';');
				
				WCGBUGGLayerSFXIdObj layerInfo = null;
				string[] layerInfoAry = null;
				
				for(var i = 0; i < layerAry.Length; i ++)
				{
					layerInfo = new WCGBUGGLayerSFXIdObj();
					layerInfo.sfxIdList = new List<long>();
					layerInfoAry = layerAry[i].Split(':');
					
					for(int j = 0; j < layerInfoAry.Length; j ++)
					{
						layerInfo.sfxIdList.Add(long.Parse(layerInfoAry[j]));
					}
					
					result.enemySfxIdList.Add(layerInfo);
				}
			}

			return result;
		}
	};

	[Serializable]
	public class LANRARIABuffTriggerTypeAndEffectInfo
	{
	    public EWCGSkillTriggerType trigger_type;  //触发时机
	    public List<long> trigger_effect_list;  //触发效果列表
		public float trigger_effect_list_chance;        	// 触发几率 0-10000
	}

	[Serializable]
	public class LANRARIAAddBuffInfo
	{
	    public long buf_id;
	    public int layer;
	    public int time_ms;
		
		/// <summary>
		/// Each ';' entry reads as buf_id, then time_ms, then layer, so the string order differs
		/// from the field order. A missing time_ms becomes -1 and a missing layer becomes 1. For
		/// example, "50:3000" gives buf_id 50, time_ms 3000 and layer 1. A blank or whitespace-only
		/// string returns an empty list, and a null string throws from Trim.
		/// </summary>
		public static List<LANRARIAAddBuffInfo> readBuffInfoList(string _str) {
			List<LANRARIAAddBuffInfo> result = new List<LANRARIAAddBuffInfo>();
			if( _str.Trim().Length <= 0 ) {
				return result;
			}
			string[] arr = _str.Split(';');
			LANRARIAAddBuffInfo buffInfo = null;
			for( int i=0;i<arr.Length;i++ ) {
				buffInfo = new LANRARIAAddBuffInfo();
				string[] arrInfo = arr[i].Split(':');
				buffInfo.buf_id = long.Parse( arrInfo[0] );
				if(arrInfo.Length > 1)
				{
					buffInfo.time_ms = int.Parse( arrInfo[1] );
				}
				else
				{
					buffInfo.time_ms = -1;
				}
				
				if(arrInfo.Length > 2)
				{
					buffInfo.layer = int.Parse( arrInfo[2] );
				}
				else
				{
					buffInfo.layer = 1;
				}
				result.Add( buffInfo );
			}
			return result;
		}
	};

	[Serializable]
	public class LANRARIABuffRefObj : _IALBasicRefObj {
		public long id;
		public LANRARIABuffSFXIdInfoObj sfx_id;
		public EWCGBuffType  buff_type;                                 // buff类型  增益 减益 指示
		public bool trigger_switch_actor;  //触发状态下  替换apertrue 量
		public bool target_switch_actor;  //buff状态下，替换目标apertrue量
		public long group_id;  //group_id
		public int group_level;  //group_level
		public WCGPropertyModifier		property;//自基础属性
		public WCGTeamPropertyModifier	team_property;
		public WCGCampPropertyModifier	camp_property;
	    public int max_layers;	// 最大堆叠层数
		public List<long> max_layers_effect;	//达到最大效果
		public List<WCGActorSkill> addtion_skill_list;	// 追加技能
		public List<long> appear_effect;	// 出现效果
		public List<long> disappear_effect;	// 消失或切换效果
		public List<long> remove_effect;	// 移除效果
		public bool cannot_remove;	// 当角色死亡后是否不移除此buff 

		//当角色携带这个buff时,这些状态对它无效
		public bool immunity_magic; // buff免疫魔法  - 法术类效果
		public bool immunity_physic; // buff免疫物理  - 物理类效果
		public bool immunity_control; // buff免疫控制效果 - 位移/冷却等控制效果
		public bool ban_heal; // buff禁止治疗效果 - 主要对自回血有效
		public bool immunity_chaos; // buff免疫混乱效果
		public bool immunity_debuff;	// buff免疫扣血效果
		public bool immunity_buff;	// buff免疫增益
		public bool silence;	// buff沉默
		public bool ignore_immunity_buff;	// 忽略免疫效果，给敌人添加小兵光环，不会被免疫
		public bool taunt;	// 嘲讽
		public bool is_main_path;	// 主路标记
		public bool hide_blood;		// 隐藏血条
		public bool cannot_select;	// 不可被选中
		public bool ignore_collide;	// 无视碰撞
		public bool can_pick;	// 可拾取

		// 强制行走
		public bool is_force_walk;
		// 是否为优先目标 只能有一个且只有英雄有小兵没有
		public bool is_prior_tar;

		//当触发时  效果立即触发对应的效果
	    //这里不主动判定，技能层通过搜索符合字段来回收buff
		public List<LANRARIABuffTriggerTypeAndEffectInfo> trigger_effect_list;
		public int max_trigger_count;  //触发类型的总次数，每次触发 -1
		public int interval_check_time;	// 检查间隔
		public List<long> interval_effect_list;	// 间隔是否执行
		public int max_interval_count;	// 间隔检测最大数

		// 护盾类
		public int shield_type; // CD和delta都是万分比
		public WCGVariableGroupObj shield_variable;

		// 格挡类
		public int parry_type; // CD和delta都是万分比
		public int parry_count;	// 格档次数
		public List<long> broken_effect_list;	// 格档打破时触发

		public int change_team; // 目标阵营改变 0 未改变 1 目标变成 enemy 攻击方 2 目标变成friendly 攻击方
		public string anim_trigger; // 动作Trigger字符串

		public List<string> comp_show_list;		// 组件查找显示列表
		public List<string> comp_hide_list;		// 组件查找隐藏列表
		public EWCGModelType		model_type; //模型替换类型
		public WCGModelIndex		change_model;			//模型信息 变身用
		public bool	cannot_crit; // 目标免死
		public bool	ignore_minimap_icons; // 忽略显示到小地图
		public int special_type; // 特殊类型

		public long _refId 
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// Clamps _layer to the number of ally layer entries and returns that number as a long, not
		/// an sfx id. For example, 3 entries and _layer 5 give 3. Requires sfx_id and its ally list
		/// to be set.
		/// </summary>
		public long getLayerSfxId(int _layer) 
		{
			return Mathf.Min(sfx_id.allySfxIdList.Count, _layer);
		}
	}
	
	public class WCGSOBuffRefSet : _TALSOBasicRefSet<LANRARIABuffRefObj>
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
	            return "buff";
	        }
	    }
	}
