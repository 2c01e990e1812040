/*
 * Defines the skill table. Each LANRARIASkillRefObj row holds a list of level entries, and
 * getLevelInfo chooses the entry that applies to a given level. A level entry carries timing,
 * cooldown, properties, audio and sfx timelines, and groups of active and trigger effects. Each
 * group holds items whose chance is exposed through rndChance, and lookups by group_id find a
 * group within a level. The timeline readers parse "time:id:id" strings, and getDescArgsList
 * scales description parameters by skill level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 技能表
/// </summary>
	/// <summary>
	/// 激活类型效果的项目（可随机控制）
	/// </summary>
	[Serializable]
	public class LANRARIASkillActiveEffect : _IWCGRndItem
	{
		public System.Collections.Generic.List<long>	self_sfx_id;		// 本体特效id列表(sfx)
		public System.Collections.Generic.List<long>	target_sfx_Id;		// 目标特效id列表(sfx)
		public long				bullet_id;					// 子弹id(bullet)
		public int				active_effect_delay_time;	// 激活效果延迟时间(产生子弹的延迟时间)
		public System.Collections.Generic.List<long>	active_effect_list; 		// 激活效果列表(effect)
		public System.Collections.Generic.List<long>	active_pos_effect_list; 		// 激活位置效果列表(POSeffect)
		public int				active_pos_effect_delay_time;		// 点效果的延迟时间 
		public int			 	chance;						// 随机数
		
		public int rndChance {
			get {
				return chance;
			}
		}
		
		/// <summary>
		/// Shows the bullet id, the delay and the active effect ids joined by commas.
		/// active_effect_list must be set, because ConvertAll is called on it.
		/// </summary>
		public override string ToString(){
			return string.Format( "子弹id:{0},延迟时间:{1},效果列表:({2})", bullet_id, active_effect_delay_time, string.Join(",", this.active_effect_list.ConvertAll<string>(delegate(long x) { return x.ToString(); }).ToArray()) );
		}
	}

	/// <summary>
	/// sfx 时间线
	/// </summary>
	[Serializable]
	public class LANRARIASkillSfxTimeLine {
		public long time_line;		// 时间线
		/// <summary>
		/// Initialized here so the parser can add ids right after construction.
		/// </summary>
		public List<long> self_sfx_id_list = new List<long>();	// 时间线触发  id列表

		/// <summary>
		/// Each ';' entry is a time followed by one or more sfx ids, so "500:11:12;800:13" gives
		/// time 500 with ids 11 and 12, then time 800 with id 13. An entry with fewer than two
		/// parts, such as the blank piece after a trailing ';', is logged with the whole string and
		/// skipped. Non-numeric parts throw from long.Parse. Null or empty input gives an empty
		/// list.
		/// </summary>
		public static List<LANRARIASkillSfxTimeLine> readSkillAudioTimeLine(string _str) {
			List<LANRARIASkillSfxTimeLine> result = new List<LANRARIASkillSfxTimeLine>();
			if(string.IsNullOrEmpty(_str))
			{
				return result;
			}
			
			string[] strAry = _str.Split(';');
			for (int i = 0; i < strAry.Length; i++) {
				string[] values = strAry[i].Split(':');
				if (values.Length < 2) {
					Debug.LogError("read excel LANRARIASkillActiveSelfSfxTimeLine info err! : " + _str);
					continue;
				}
				
				LANRARIASkillSfxTimeLine temp = new LANRARIASkillSfxTimeLine();
				temp.time_line = long.Parse (values[0]);
				
				for (int j = 1; j < values.Length; j++) {
					temp.self_sfx_id_list.Add(long.Parse (values [j]));
				}
				
				result.Add(temp);
			}
			return result;
		}
	}
	
	[Serializable]
	public class LANRARIASkillActiveEffectGroup : _ATWCGRndController<LANRARIASkillActiveEffect>
	{
		public int				group_id;		// 激活对应的组id，效果组id，用时间线触发后根据这个查找通用效果
		public int				group_chance;
		public int				trigger_time;	// 效果触发时间
		public bool				is_atk_suc;		//是成功触发攻击的技能，主要用于服务器处理
		
		public override LANRARIASkillActiveEffect defaultValue
		{
			get
			{
				return null;
			}
		}
		
		public override string ToString(){
			return string.Format( "效果组:{0},触发时间:{1}", group_id, trigger_time );
		}
	}
	
	/// <summary>
	/// 触发特效效果项目
	/// </summary>
	[Serializable]
	public class LANRARIASkillTriggerEffect : _IWCGRndItem
	{
		public int				trigger_effect_delay_time;	// 触发效果延迟时间
		public System.Collections.Generic.List<long>	trigger_effect_list;		// 触发效果id列表，当触发条件满足的时候，会执行这里的效果
		public int				trigger_pos_effect_delay_time;	// 左边生成延迟
		public List<long>		trigger_pos_effect_list;		// 位置效果列表
		public int				chance;		// 触发效果几率万分比
		
		public int rndChance
		{
			get
			{
				return chance;
			}
		}
	}
	
	/// <summary>
	/// 触发特效项目组
	/// </summary>
	[Serializable]
	public class LANRARIASkillTriggerEffectGroup : _ATWCGRndController<LANRARIASkillTriggerEffect>
	{
		public EWCGSkillTriggerType trigger_type;	// 触发类型
		public long cd_group;	// cd 组
		public int cdTime; // 客户端用的cd时间-实际不需要读表
		public int group_id;	// 通用（可互相替换效果）组id
		public int group_chance; // 保留字段
		
		public override LANRARIASkillTriggerEffect defaultValue
		{
			get
			{
				return null;
			}
		}
	}

	/// <summary>
	/// 技能等级的信息
	/// </summary>
	[Serializable]
	public class LANRARIASkillLevelObj
	{
	    public long					id;
		public int					minLevel;
		public string				action_name;			// 动画按钮名字
		public int					action_time;			// 播放动作的时间
		public int					cast_distance;			//施法距离（距离的平方）
	    public long					cd_group;
	    public int					cdTime;					//技能cd时间
		public WCGPropertyModifier	skill_property;			// 自身技能属性
		public WCGPropertyModifier	skill_property_up;		// 技能属性随着技能等级提高而提升的值
		public WCGTeamPropertyModifier	team_property;		// 队伍技能属性
		public List<LANRARIASkillAudioTimeLine>		aduio_time_line_list;			// 动作时间点
		public List<LANRARIASkillSfxTimeLine>		sfx_time_line_list;				// 动作sfx时间点
		public List<LANRARIASkillActiveEffectGroup>	active_effect_list_groups; 		// 激活类型效果
		public List<LANRARIASkillTriggerEffectGroup> trigger_effect_list_groups;		// 触发类型效果

		public int aura_interval;	//  技能光环间隔
		public List<long> aura_sfx_id;	// 技能光环特效  可为空不执行
		public List<long> enemy_aura_sfx_id;	// 技能被动效果作用于敌方时的特效id
		public List<WCGAITriggerObj> interval_trigger;	// ai 监听间隔实时触发 不能和其他ai冲突
		public bool is_tar_pos;			// 如果为 TRUE 代表技能目标类型为位置
		public bool	relation_atk_speed;			// 技能受攻速影响
		public bool	cd_rel_atk_speed;			// cd组冷却受攻速影响
		public int					skill_rolling_time;			// 技能读条时间
		public List<long>			skill_break_effect_list;	// 技能中断触发效果列表
		public EWCGSkillRollingTimeType	skill_rolling_ui_type;	// 读条类型

		// 获取激活效果组通过组ID
		public LANRARIASkillActiveEffectGroup getActiveEffectGroupByGroupId(int _groupId) {
			// Linear search that skips null entries and returns the first group whose group_id
			// matches, so when ids repeat, later groups are never returned. A null list or no
			// match gives null.
			if( active_effect_list_groups == null ) {
				return null;
			}
			LANRARIASkillActiveEffectGroup curGroup = null;
			for( int i=0;i<active_effect_list_groups.Count;i++ ) {
				curGroup = active_effect_list_groups[i];
				if( curGroup == null ) {
					continue;
				}
				if( curGroup.group_id == _groupId ) {
					return curGroup;
				}
			}
			return null;
		}

		// 获取触发效果组通过组id
		public LANRARIASkillTriggerEffectGroup getTriggerEffectGroupByGroupId(int _groupId) {
			// Same search over the trigger groups: the first match wins, null entries are skipped,
			// and a missing list or no match gives null.
			if( trigger_effect_list_groups == null ) {
				return null;
			}
			LANRARIASkillTriggerEffectGroup curGroup = null;
			for( int i=0;i<trigger_effect_list_groups.Count;i++ ) {
				curGroup = trigger_effect_list_groups[i];
				if( curGroup == null ) {
					continue;
				}
				if( curGroup.group_id == _groupId ) {
					return curGroup;
				}
			}
			return null;
		}
	}
	
	/// <summary>
	/// 技能音频时间线
	/// </summary>
	[Serializable]
	public class LANRARIASkillAudioTimeLine{
		public long				timeLine;		// 时间线
		public List<long>		audio_id_list = new List<long>();	// 时间线触发 语音id列表

		/// <summary>
		/// Same format as the sfx timeline reader: "0:7;300:8:9" gives time 0 with audio id 7 and
		/// time 300 with ids 8 and 9. Short entries are logged and skipped, and bad numbers throw.
		/// </summary>
		public static List<LANRARIASkillAudioTimeLine> readSkillAudioTimeLine(string _str) {
			List<LANRARIASkillAudioTimeLine> result = new List<LANRARIASkillAudioTimeLine>();
			if(string.IsNullOrEmpty(_str))
			{
				return result;
			}
			
			string[] strAry = _str.Split(';');
			for (int i = 0; i < strAry.Length; i++) {
				string[] values = strAry[i].Split(':');
				if (values.Length < 2) {
					Debug.LogError("read excel LANRARIASkillAudioTimeLine info err! : " + _str);
					continue;
				}
				
				LANRARIASkillAudioTimeLine temp = new LANRARIASkillAudioTimeLine();
				temp.timeLine = long.Parse (values[0]);
				
				for (int j = 1; j < values.Length; j++) {
					temp.audio_id_list.Add(long.Parse (values [j]));
				}

				result.Add(temp);
			}
			return result;
		}
	}
	
	/// <summary>
	/// 技能基础信息
	/// </summary>
	[Serializable]
	public class LANRARIASkillRefObj : _IALBasicRefObj {
	    public long id;
		public WCGGSpriteIndex icon;			// 技能图标资源序列化信息
	    public List<LANRARIASkillLevelObj> skillLevelList;			// 等级列表
	    public string name;						// 技能名称
	    public string desc;						// 技能描述
	    public List<float> desc_args;			// 技能描述中的参数等级为 1
	    public List<float> desc_args_up;		// 技能描述中的参数等级 > 1时候, 需要以此做为增加参数
	    public string condition_desc;			// 特殊条件描述

		public long _refId 
		{
			get
			{
				return id;
			}
		}
		
		/// <summary>
		/// Starts from the first entry and moves to any entry whose minLevel is at most _lv and
		/// above the current pick, so list order does not matter. With minLevels 1, 5 and 10, level
		/// 7 gets the entry with minLevel 5, and level 0 falls back to the first entry. The list
		/// must hold at least one entry.
		/// </summary>
		public LANRARIASkillLevelObj getLevelInfo(int _lv) 
	    {
			LANRARIASkillLevelObj result = skillLevelList[0];
			LANRARIASkillLevelObj cur = null;
			for (int i = 0, max = skillLevelList.Count; i < max; ++i) {
				cur = skillLevelList [i];
				if(cur.minLevel <= _lv && cur.minLevel > result.minLevel) {
					result = cur;
				}
			}
			return result;
		}

		//获取技能描述参数列表
		public List<String> getDescArgsList(int _skillLevel)
		{
			List<String> result = new List<String>();
			
			// Both lists must be present; otherwise no arguments are returned at all.
			if (desc_args == null || desc_args_up == null) {
				return result;
			}

			float value = 0;
			// Without growth values the base values are returned unchanged, whatever the level.
			if (desc_args_up.Count == 0) {
				for (int i = 0; i < desc_args.Count; i++) {
					value = desc_args [i];
					result.Add(value.ToString());
				}
			} else {
				float upValue = 0;
				for (int i = 0; i < desc_args.Count; i++) {
					upValue = 0;
					if(i < desc_args_up.Count)
					{
						upValue = desc_args_up[i];
					}
					// Each argument grows linearly from level 1: base 10, growth 2 and level 3
					// give 10 + 2 * 2 = 14. Arguments with no matching growth entry stay at their
					// base, and extra growth entries are unused.
					value = desc_args[i] + upValue * (_skillLevel - 1);
					// float.ToString follows the current culture, so the decimal separator can
					// differ between devices.
					result.Add(value.ToString());
				}
			}
			
			return result;
		}
	}
	
	public class WCGSOSkillRefSet : _TALSOBasicRefSet<LANRARIASkillRefObj> {
	    public static string assetPath {
			get {
				return "refdata/game_refdata.unity3d";
			}
		}
	    
	    public static string objName {
			get {
				return "skill";
			}
		}
	}
