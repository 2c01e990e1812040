using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 游戏资源 Index 基础数据类
/// </summary>
[System.Serializable]
public abstract class WCGBasicResIndexInfo : ALBasicResIndexInfo
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public abstract string assetPath { get; }
    /// <summary>
    /// 对象名称
    /// </summary>
    public abstract string objName { get; }

    #region 实现 ICloneable 接口

    /// <summary>
    /// Clone 时作浅拷贝即可
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
        // The copy is shallow, so any reference-type field stays shared between the clone and the
        // original. Changing a list inside one changes it in the other.
        return this.MemberwiseClone();
    }

    #endregion

    /// <summary>
    /// Reads the index from its text form "mainId:subId". A value that does not read leaves the
    /// index as it was and logs a warning naming the column.
    /// </summary>
    public void readIndex(string _str, string _columnName = "")
    {
        if (string.IsNullOrEmpty(_str))
        {
            return;
        }

        string[] ids = _str.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
        int main = 0;
        int sub = 0;
        if (ids.Length != 2 || !int.TryParse(ids[0].Trim(), out main) || !int.TryParse(ids[1].Trim(), out sub))
        {
            Debug.LogWarning("资源索引配置错误(mainId:subId)! columnName: " + _columnName + "  配置内容:" + _str);
            return;
        }

        this.mainId = main;
        this.subId = sub;
    }

    /// <summary>
    /// 判断两个对象是否相同( 静态方法 )
    /// 先引用判断，再判断 mainId 与 subId
    /// </summary>
    /// <param name="_a1"></param>
    /// <param name="_a2"></param>
    /// <returns></returns>
    public static bool IsEqual(WCGBasicResIndexInfo _a1, WCGBasicResIndexInfo _a2)
    {
        // The casts to object force a reference comparison even if == is overloaded somewhere in
        // the hierarchy. This check also makes two nulls equal.
        if ((object)_a1 == (object)_a2)
        {
            return true;
        }

        // This must come after the reference check. At this point at most one side is null, and a
        // null is never equal to a non-null index.
        if (_a1 == null || _a2 == null)
        {
            return false;
        }

        // Only mainId and subId are compared, not the runtime type. An audio index and a texture
        // index with the same two ids count as equal.
        return _a1.mainId == _a2.mainId && _a1.subId == _a2.subId;
    }
}

/// <summary>
/// WCG 音频资源 Index 数据
/// </summary>
[System.Serializable]
public class WCGGAudioIndex : WCGBasicResIndexInfo
{
    #region 接口实现

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public override string assetPath
    {
        get
        {
            // Each mainId gets its own bundle, and subId selects an object inside it. For example,
            // mainId 12 gives "audio/audio_12.unity3d", and with subId 3 the object is
            // "audio_12_3".
            return "audio/audio_" + this.mainId  + ".unity3d";
        }
    }

    /// <summary>
    /// 获取 object名称
    /// </summary>
    public override string objName
    {
        get
        {
            return "audio_" + this.mainId + "_" + this.subId;
        }
    }

    #endregion

    /// <summary>
    /// 获取资源路径 ( 静态方法 )
    /// </summary>
    /// <param name="_mainId"></param>
    /// <returns></returns>
    public static string getAssetPath(int _mainId)
    {
        // This must build exactly the same string as the assetPath property. Otherwise static and
        // instance lookups load different bundles.
        return "audio/audio_" + _mainId + ".unity3d"; ;
    }

    /// <summary>
    /// 获取对象名称 ( 静态方法 )
    /// </summary>
    /// <param name="_mainId"></param>
    /// <param name="_subId"></param>
    /// <returns></returns>
    public static string getObjName(int _mainId, int _subId)
    {
        // This must stay in step with the objName property for the same pair of ids.
        return "audio_" + _mainId + "_" + _subId;
    }
}

/// <summary>
/// WCG 场景资源 Index 数据
/// </summary>
[System.Serializable]
public class WCGGSceneIndex : WCGBasicResIndexInfo
{
    #region 接口实现

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public override string assetPath
    {
        get
        {
            // Both scene index types use the "scenes/" folder. Only the "gscene_" and "pscene_"
            // prefixes keep their bundles apart.
            return "scenes/gscene_" + this.mainId + ".unity3d";
        }
    }

    /// <summary>
    /// 获取 object名称
    /// </summary>
    public override string objName
    {
        get
        {
            return "gscene_" + this.mainId + "_" + this.subId;
        }
    }

    #endregion
}

/// <summary>
/// WCG 音效资源 Index 数据
/// </summary>
[System.Serializable]
public class WCGGSfxIndex : WCGBasicResIndexInfo
{
    #region 接口重写
    /// <summary>
    /// 资源路径
    /// </summary>
    public override string assetPath
    {
        get
        {
            return "sfx/sfx_" + this.mainId + ".unity3d";
        }
    }
    /// <summary>
    /// 对象名称
    /// </summary>
    public override string objName
    {
        get
        {
            return "sfx_" + this.mainId + "_" + this.subId;
        }
    }
    #endregion

    /// <summary>
    /// 取得歌曲路径(静态函数)
    /// </summary>
    /// <param name="_mainId"></param>
    /// <returns></returns>
    public static string getAssetPath(int _mainId)
    {
        // This must match the sfx assetPath property character for character.
        return "sfx/sfx_" + _mainId + ".unity3d"; ;
    }

    /// <summary>
    /// 取得对象名称(静态函数)
    /// </summary>
    /// <param name="_mainId"></param>
    /// <param name="_subId"></param>
    /// <returns></returns>
    public static string getObjName(int _mainId, int _subId)
    {
        // This must match the sfx objName property for the same pair of ids.
        return "sfx_" + _mainId + "_" + _subId;
    }
}

/// <summary>
/// 游戏贴图Index
/// </summary>
[System.Serializable]
public class WCGGTextureIndex : WCGBasicResIndexInfo
{
    #region 接口重写
    /// <summary>
    /// 资源路径
    /// </summary>
    public override string assetPath
    {
        get
        {
            return "textures/tex_" + this.mainId + ".unity3d";
        }
    }
    /// <summary>
    /// 对象名称
    /// </summary>
    public override string objName
    {
        get
        {
            return "tex_" + this.mainId + "_" + this.subId;
        }
    }
    #endregion

	/// <summary>
	/// 是否是有效的 贴图资源
	/// </summary>
	/// <returns></returns>
	public bool enable() {
		// Only the pair 0,0 counts as unset. An index with mainId 0 and subId 5, or mainId 5 and
		// subId 0, is enabled.
		if ( this.mainId == 0 && this.subId == 0 ) {
			return false;
		}

		return true;
	}

    /// <summary>
    /// 取得歌曲路径(静态函数)
    /// </summary>
    /// <param name="_mainId"></param>
    /// <returns></returns>
    public static string getAssetPath(int _mainId)
    {
        // This must stay identical to the texture assetPath property. Both feed the same bundle
        // loader.
        return "textures/tex_" + _mainId + ".unity3d"; ;
    }

    /// <summary>
    /// 取得对象名称(静态函数)
    /// </summary>
    /// <param name="_mainId"></param>
    /// <param name="_subId"></param>
    /// <returns></returns>
    public static string getObjName(int _mainId, int _subId)
    {
        // This must stay identical to the texture objName property.
        return "tex_" + _mainId + "_" + _subId;
    }
}

/// <summary>
/// WCG Model 资源 Index 数据
/// </summary>
[System.Serializable]
public class WCGModelIndex : WCGBasicResIndexInfo
{
    #region 接口实现

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public override string assetPath
    {
        get
        {
            // Model bundles live under "actor/". For example, mainId 7 and subId 2 load
            // "actor_7_2" from "actor/actor_7.unity3d".
            return "actor/actor_" + this.mainId + ".unity3d";
        }
    }

    /// <summary>
    /// 获取 object名称
    /// </summary>
    public override string objName
    {
        get
        {
            return "actor_" + this.mainId + "_" + this.subId;
        }
    }

    #endregion
}

/// <summary>
/// WCG地形数据
/// </summary>
[System.Serializable]
public class WCGGTerrainIndex : WCGBasicResIndexInfo
{
    #region 接口重写

    /// <summary>
    /// 资源路径
    /// </summary>
    public override string assetPath
    {
        get
        {
            return "terrain/terrain_" + this.mainId + ".unity3d";
        }
    }

    /// <summary>
    /// 对象名称
    /// </summary>
    public override string objName
    {
        get
        {
            // The terrain object name leaves out subId, so each bundle holds one terrain object.
            // Two indices that differ only in subId resolve to the same asset. For example, mainId
            // 4 gives "terrain_4".
            return "terrain_" + this.mainId;
        }
    }

    #endregion

}


/// <summary>
/// WCG场景数据
/// </summary>
[System.Serializable]
public class WCGPSceneIndex : WCGBasicResIndexInfo
{
    #region 接口实现

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public override string assetPath
    {
        get
        {
            // This shares the "scenes/" folder with the gscene bundles and is kept apart from them
            // by the "pscene_" prefix.
            return "scenes/pscene_" + this.mainId + ".unity3d";
        }
    }

    /// <summary>
    /// 获取 object名称
    /// </summary>
    public override string objName
    {
        get
        {
            return "pscene_" + this.mainId + "_" + this.subId;
        }
    }

    #endregion
}

/// <summary>
/// 程序资源版本号
/// </summary>
public class WCGResSCVersion
{
	/// <summary>
	/// These version parts are mutable statics, not constants. Any assignment changes the version
	/// that every reader sees.
	/// </summary>
	public static int main = 1;
	public static int build = 10;
    public static int sub = 0;
    public static int patch = 0;
}

/// <summary>
/// One stage of an achievement. The total, current point and progress fields are held per stage,
/// not per achievement.
/// </summary>
[Serializable]
public class WCGAchieveStepRefObj
{
    /// <summary>
    /// id
    /// </summary>
    public long id;
    /// <summary>
    /// 阶段
    /// </summary>
    public int step;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 图标
    /// </summary>
    public WCGGSpriteIndex icon;
    /// <summary>
    /// 描述格式化参数
    /// </summary>
    public List<string> args;
    /// <summary>
    /// 奖励
    /// </summary>
    public long reward_id;
    /// <summary>
    /// 总点数
    /// </summary>
    public int total_point;
    /// <summary>
    /// 当前点数
    /// </summary>
    public int cur_point;
    /// <summary>
    /// 完成条件
    /// </summary>
    public WCGTutorialConditionGroupObj complete_condition;
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool is_enable;
    /// <summary>
    /// 当前进度
    /// </summary>
    public WCGPlayerVariableGroupObj process_cur_num;
    /// <summary>
    /// 最大进度
    /// </summary>
    public WCGPlayerVariableGroupObj process_max_num;
    /// <summary>
    /// google成就id,仅谷歌平台使用
    /// </summary>
    public string google_achievement_id;
}

/// <summary>
/// 成就
/// </summary>
public class WCGSOAchieveRefSet : _TALSOBasicRefSet<WCGAchieveRefObj> {
	/// <summary>
	/// 资源包路径
	/// </summary>
	public static string assetPath
	{
		get
		{
			// Every ref set in this file reads from this one bundle. Only objName tells the tables
			// apart, so each objName must be unique.
			return "refdata/game_refdata.unity3d";
		}
	}

	/// <summary>
	/// 资源名
	/// </summary>
	public static string objName 
	{
		get {
			// This is the table name inside the shared refdata bundle. Renaming it here without
			// renaming the asset breaks loading.
			return "achieve";
		}
	}
}

/// <summary>
/// 资源消耗
/// </summary>
[Serializable]
public class WCGResCostInfo
{
    /// <summary>
    /// 通用道具id
    /// </summary>
    public long uniform_item_id;
    /// <summary>
    /// 数量
    /// </summary>
    public int num;

    /// <summary>
    /// 反序列化列表
    /// </summary>
    /// <param name="_str">清单字符串</param>
    /// <returns></returns>
    public static List<WCGResCostInfo> readCostList(string _str)
    {
        // The result is never null. A null or empty input string returns an empty list.
        List<WCGResCostInfo> vList = new List<WCGResCostInfo>();

        if (string.IsNullOrEmpty(_str))
        {
            return vList;
        }

        // The expected format is "id:num;id:num". For example, "1001:5;1002:20" yields (1001,5)
        // and (1002,20). A trailing ';' produces an empty segment, and the length check below
        // drops it.
        string[] vArr = _str.Split(';');
        for (int i = 0; i < vArr.Length; i++)
        {
            string[] vStrArr = vArr[i].Split(':');
            // A segment without a colon is skipped. Parts after the second are ignored, so "1:2:3"
            // reads as id 1, num 2.
            if (vStrArr.Length < 2)
            {
                continue;
            }

            // A parse failure drops only that one entry. Non-numeric text, or a num beyond int
            // range, are examples. The remaining entries are still read, in their original order.
            try
            {
                WCGResCostInfo vCostInfo = new WCGResCostInfo();
                // The id is parsed as long but num as int. A count above int range fails even when
                // the id is valid.
                vCostInfo.uniform_item_id = long.Parse(vStrArr[0]);
                vCostInfo.num = int.Parse(vStrArr[1]);
                vList.Add(vCostInfo);
            }
            catch (Exception)
            {

            }
        }

        return vList;
    }
}
/// <summary>
/// 活动阶段
/// </summary>
[Serializable]
public class WCGActivityStep
{
    /// <summary>
    /// id
    /// </summary>
    public long id;
    /// <summary>
    /// 指定阶段
    /// </summary>
    public int step;
    /// <summary>
    /// 完成次数
    /// </summary>
    public int can_complete_times;
    /// <summary>
    /// 图片
    /// </summary>
    public WCGGSpriteIndex icon;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 描述格式化参数
    /// </summary>
    public List<string> args;
    /// <summary>
    /// 阶段奖励
    /// </summary>
    public long reward_id;
    /// <summary>
    /// 参加条件
    /// </summary>
    public WCGTutorialConditionGroupObj can_join_condition;
    /// <summary>
    /// 显示条件
    /// </summary>
    public WCGTutorialConditionGroupObj show_condition;
    /// <summary>
    /// 完成条件
    /// </summary>
    public WCGTutorialConditionGroupObj complete_condition;
    /// <summary>
    /// 达成位置---如果是跳转到任务界面，则任务相关的由服务器给值
    /// </summary>
    public EWCGUIViewType go_to;
    /// <summary>
    /// 达成位置参数Args
    /// </summary>
    public List<WCGTutorialEffectSerializeInfo> go_to_deal_info_list;
    /// <summary>
    /// 资源消耗,不同的资源以冒号分开(如:贡献:100;恶魔币:20;徽记:30)，放在url的deal_info参数中，由客户端处理
    /// </summary>
    public List<WCGResCostInfo> res_cost_list;
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool is_enable;
    /// <summary>
    /// 当前进度
    /// </summary>
    public WCGPlayerVariableGroupObj process_cur_num;
    /// <summary>
    /// 最大进度
    /// </summary>
    public WCGPlayerVariableGroupObj process_max_num;
    /// <summary>
    /// 物品状态列表
    /// </summary>
    public List<EWCGGoodsStateType> goods_state_list;
    /// <summary>
    /// 物品自定义标签
    /// </summary>
    public WCGCommonAssetPathInfo goods_cus_tag;
    /// <summary>
    /// 活动未开启时领取对应按钮或任务的提示---json:{"show_type"=1,"tips"="1021#value1#value2"}.show_type:1提示tips,2返回首页,tips中的值用#分开，如果show_type:为1时，如没有tips，则取活动的time_tips;如果show_type：为2时，仅返回首页
    /// </summary>
    public string lock_tip;
    /// <summary>
    /// 条件不满足时是否在列表中显示,仅条件不满足时有效,条件不满足时有效
    /// </summary>
    public bool needShowWhenCanNotJoin = true;
}

/// <summary>
/// 活动
/// </summary>
[Serializable]
public class WCGActivityRefObj : _IALBasicRefObj
{
    /// <summary>
    /// id
    /// </summary>
    public long id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 图标
    /// </summary>
    public WCGGTextureIndex icon;
    /// <summary>
    /// 活动类型
    /// </summary>
    public EWCGActivityType activity_type;
    /// <summary>
    /// 是否刷新后需要提示
    /// </summary>
    public bool refresh_need_tip;
    /// <summary>
    /// 完成后是否不需要提示
    /// </summary>
    public bool complete_not_need_tip;
    /// <summary>
    /// 显示开始时间 HH:mm:ss
    /// </summary>
    public string show_time_start;
    /// <summary>
    /// 显示结束时间
    /// </summary>
    public string show_time_end;
    /// <summary>
    /// 开启开始时间
    /// </summary>
    public string join_time_start;
    /// <summary>
    /// 开启结束时间
    /// </summary>
    public string join_time_end;
    /// <summary>
    /// 步骤列表
    /// </summary>
    public List<WCGActivityStep> step_list;

    /// <summary>
    /// Rows of this table are keyed by id.
    /// </summary>
    public long _refId
    {
        get
        {
            return this.id;
        }
    }

    /// <summary>
    /// 获取阶段活动数据
    /// </summary>
    /// <param name="_step">指定阶段</param>
    /// <returns></returns>
    public WCGActivityStep getActivityStep(int _step) {
        // A null list means no step at all. The caller gets null, the same result as when no step
        // matches.
        if (this.step_list == null) {
            return null;
        }

        WCGActivityStep vStep = null;
        // Null entries are skipped. If two entries share a step number, the one earlier in the
        // list wins.
        for (int i = 0; i < this.step_list.Count; i++) {
            vStep = this.step_list[i];
            if (vStep == null) {
                continue;
            }

            if (vStep.step == _step) {
                return vStep;
            }
        }

        return null;
    }

    /// <summary>
    /// 是否有阶段开启
    /// </summary>
    /// <returns></returns>
    public bool isEnable() {
        // A null or empty list counts as not enabled.
        if (this.step_list == null)
        {
            return false;
        }

        WCGActivityStep vStep = null;
        for (int i = 0;i<this.step_list.Count;i++) {
            vStep = this.step_list[i];
            if (vStep == null) {
                continue;
            }

            // One enabled step is enough to treat the whole activity as enabled. The order of
            // steps does not matter.
            if (vStep.is_enable) {
                return true;
            }
        }

        return false;
    }
}

/// <summary>
/// 活动
/// </summary>
public class WCGSOActivityRefSet : _TALSOBasicRefSet<WCGActivityRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "activity";
        }
    }
}

/// <summary>
/// 临时活动
/// </summary>
[Serializable]
public class WCGTmpActivityRefObj : _IALBasicRefObj
{
    /// <summary>
    /// 临时活动id
    /// </summary>
    public long tmp_activity_id;
    /// <summary>
    /// 邮件id
    /// </summary>
    public long mail_id;

    public long _refId
    {
        get
        {
            // The key is tmp_activity_id, not mail_id, so several rows may point at the same mail.
            return this.tmp_activity_id;
        }
    }
}

/// <summary>
/// 临时活动
/// </summary>
public class WCGSOTmpActivityRefSet : _TALSOBasicRefSet<WCGTmpActivityRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "tmp_activity";
        }
    }
}
/// <summary>
/// A battle task row keyed by task_id. Tasks chain forward through next_task.
/// </summary>
[Serializable]
public class WCGBattleTaskRefObj : _IALBasicRefObj
{
    /// <summary>
    /// 任务id
    /// </summary>
    public long task_id;
    /// <summary>
    /// 后继任务
    /// </summary>
    public long next_task;
    /// <summary>
    /// 任务信息---（，）
    /// </summary>
    public string task_info;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 描述的格式化参数
    /// </summary>
    public List<string> desc_args;
    /// <summary>
    /// 是否显示
    /// </summary>
    public bool is_show;
    /// <summary>
    /// 监听器列表
    /// </summary>
    public List<WCGTeamTriggerObj> trigger_list;
    /// <summary>
    /// 任务信息的下标
    /// </summary>
    public int task_info_index;

    public long _refId
    {
        get {
            // Rows are keyed by task_id.
            return this.task_id;
        }
    }
}

public class WCGSOBattleTaskRefSet : _TALSOBasicRefSet<WCGBattleTaskRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "battle_task";
        }
    }
}
/// <summary>
/// One card-up table per id, holding one row per level. All lookups below are linear scans that do
/// not need the list sorted.
/// </summary>
[System.Serializable]
public class WCGCardUpTableRefObj : _IALBasicRefObj
{
    /// <summary>
    /// 唯一id
    /// </summary>
    public long id;
    /// <summary>
    /// 各阶位卡片的升级数据
    /// </summary>
    public List<WCGCardUpRefObj> levelRefList;
    public long _refId
    {
        get {
            return this.id;
        }
    }
    /// <summary>
    /// 获取指定等级对象
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public WCGCardUpRefObj getLevelRef(int _level)
    {
        // A level of 0 or below is treated as level 1. That means a request for level 0 returns
        // the level 1 row, if present.
        if (_level <= 0)
        {
            _level = 1;
        }
        // levelRefList must be non-null and hold non-null rows. The first row whose level matches
        // is returned, and null is returned when none matches.
        int vMaxLevel = this.levelRefList.Count;
        for (int i = 0; i < vMaxLevel; i++)
        {
            if (this.levelRefList[i].level == _level)
            {
                return this.levelRefList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取最大的可用等级 (小于等于指定等级的最大等级)
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public int getMaxEnableLevel (int _level)
    {
        // An exact match returns at once. Otherwise the result is the highest listed level below
        // _level, or 0 when every listed level is above it. For example, with levels {1,5,10}:
        // input 7 gives 5, input 10 gives 10, and input 0 gives 0.
        int toReturn = 0;
        int vMaxLevel = this.levelRefList.Count;
        for (int i = 0; i < vMaxLevel; i++)
        {
            if (this.levelRefList[i].level == _level)
            {
                return _level;
            }
            if (this.levelRefList[i].level > toReturn && this.levelRefList[i].level <= _level)
            {
                toReturn = this.levelRefList[i].level;
            }
        }
        return toReturn;
    }
    /// <summary>
    /// 获取战力区间最大有效的等级
    /// </summary>
    /// <param name="_powerLvl"></param>
    /// <returns></returns>
    public int getMaxEnablePowerLevelLevel (int _powerLvl)
    {
        // The first row whose pow_lv equals _powerLvl returns its level at once, before later rows
        // are scanned. Otherwise the result is the highest level among rows with pow_lv at or
        // below _powerLvl, or 0 if there is none. For example, with rows (level 1, pow 0), (level
        // 2, pow 3), (level 3, pow 6): input 5 gives 2, and input 6 gives 3.
        int toReturn = 0;
        int vMaxLevel = this.levelRefList.Count;
        for (int i = 0; i < vMaxLevel; i++)
        {
            if (this.levelRefList[i].pow_lv == _powerLvl)
            {
                return this.levelRefList[i].level;
            }
            if (this.levelRefList[i].level > toReturn && this.levelRefList[i].pow_lv <= _powerLvl)
            {
                toReturn = this.levelRefList[i].level;
            }
        }
        return toReturn;
    }
}
/// <summary>
/// A single level row of a card-up table. It is keyed by its own id, not by level.
/// </summary>
[System.Serializable]
public class WCGCardUpRefObj : _IALBasicRefObj
{
    /// <summary>
    /// 唯一id
    /// </summary>
    public long id;
    /// <summary>
    /// 等級
    /// </summary>
    public int level;
    /// <summary>
    /// 消費,取第一項
    /// </summary>
    public long chip_num;
    /// <summary>
    /// 花费
    /// </summary>
    public List<LANRARIAGoodsPriceInfoObj> card_up_cost_list;
    /// <summary>
    /// 增加属性值
    /// </summary>
    public WCGPropertyModifier addition_property;
    /// <summary>
    /// 增加战力值
    /// </summary>
    public int pow_lv;
    /// <summary>
    /// This key is the row's own id. Lookups by level go through the owning table's scans instead.
    /// </summary>
    public long _refId
    {
        get {
            return this.id;
        }
    }
}

/// <summary>
/// 卡片升级等级对象集
/// </summary>
public class WCGSOCardUpLevelRefSet : _TALSOBasicRefSet<WCGCardUpTableRefObj>
{

    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "card_up";
        }
    }
}
/// <summary>
/// The item that is always granted by a draw, with its count.
/// </summary>
[System.Serializable]
public class WCGDrawCardFixedItemInfoObj
{
    /// <summary>
    /// 物品id
    /// </summary>
    public long id;
    /// <summary>
    /// 数量
    /// </summary>
    public int num;
}
/// <summary>
/// One weighted entry of a draw configuration. Here num is read as a weight, not a count.
/// </summary>
[System.Serializable]
public class WCGDrawCardStoreNumInfoObj
{
    /// <summary>
    /// 物品id
    /// </summary>
    public long id;
    /// <summary>
    /// 数量权重
    /// </summary>
    public int num;
}
/// <summary>
/// 抽卡配制信息
/// </summary>
[System.Serializable]
public class WCGDrawCardInfoObj
{
    /// <summary>
    /// 抽卡配制信息,如[卡包:物品数量] [10:1,666,25:2,666]
    /// </summary>
    public List<WCGDrawCardStoreNumInfoObj> drawCardInfoList;
}
/// <summary>
/// Formatting arguments for one preview item description. This wraps a list so that a list of lists
/// can be serialized.
/// </summary>
[System.Serializable]
public class WCGDrawCardPreviewItemDescArgs
{
    /// <summary>
    /// 格式化参数
    /// </summary>
    public List<string> argsList;
}
/// <summary>
/// 抽卡配置数据
/// </summary>
[System.Serializable]
public class WCGDrawCardRefObj : _IALBasicRefObj
{
    public long id;
    /// <summary>
    /// 池名称
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 广告描述
    /// </summary>
    public string desc_ad;
    /// <summary>
    /// 随机的抽卡store,对应random_weight_list数据,根据随机权值列表中的概率随机出一个抽卡配制
    /// </summary>
    public List<WCGDrawCardInfoObj> random_store_list;
    /// <summary>
    /// 权值列表
    /// </summary>
    public List<int> random_weight_list;
    /// <summary>
    /// 固定获得物品
    /// </summary>
    public WCGDrawCardFixedItemInfoObj fixed_item;
    /// <summary>
    /// 预览物品
    /// </summary>
    public List<long> preview_item_uniformId_list;
    /// <summary>
    /// 预览物品描述列表
    /// </summary>
    public List<string> preview_item_desc_list;
    /// <summary>
    /// 预览物品描述格式化参数列表
    /// </summary>
    public List<WCGDrawCardPreviewItemDescArgs> preview_item_args_list;

    /// <summary>
    /// Draw pools are keyed by id.
    /// </summary>
    public long _refId
    {
        get {
            return this.id;
        }
    }
}

/// <summary>
/// 抽卡
/// </summary>
public class WCGSODrawCardRefSet : _TALSOBasicRefSet<WCGDrawCardRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "draw_card";
        }
    }
}
[System.Serializable]
public class WCGDrawCardStoreItemNumInfoObj
{
    /// <summary>
    /// 数量随机的最小值
    /// </summary>
    public int min;
    /// <summary>
    /// 数量随机的最大值
    /// </summary>
    public int max;
}
/// <summary>
/// 抽卡内容配置数据
/// </summary>
[System.Serializable]
public class WCGDrawCardStoreRefObj : _IALBasicRefObj
{
    /// <summary>
    /// 物品随机策略id
    /// </summary>
    public long id;
    /// <summary>
    /// 生成物品的物品id列表(id),对应store_amount_list
    /// </summary>
    public List<long> store_item_list;
    /// <summary>
    /// 生成物品的数量范围列表
    /// </summary>
    public List<WCGDrawCardStoreItemNumInfoObj> store_amount_list;
    /// <summary>
    /// 权值列表
    /// </summary>
    public List<int> store_weight_list;

    /// <summary>
    /// Draw stores are keyed by id. The three lists are read by position, so they need to stay the
    /// same length.
    /// </summary>
    public long _refId
    {
        get {
            return this.id;
        }
    }
}

/// <summary>
/// 抽卡格式
/// </summary>
public class WCGSODrawCardStoreRefSet : _TALSOBasicRefSet<WCGDrawCardStoreRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "draw_card_store";
        }
    }
}
/// <summary>
/// A growth node is not a table row of its own. It is only reached through the node_list of a
/// progress level.
/// </summary>
[System.Serializable]
public class WCGGrowUpNodeRefObj
{
    /// <summary>
    /// 节点id
    /// </summary>
    public long id;
    /// <summary>
    /// 等级id
    /// </summary>
    public long progress_id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 奖励id
    /// </summary>
    public long reward_id;
    /// <summary>
    /// 完成计数条件
    /// </summary>
    public string counter_conditon;
    /// <summary>
    /// 完成计数作用
    /// </summary>
    public string counter_effects;
    /// <summary>
    /// 完成计数目标值
    /// </summary>
    public long counter_target_num;
    /// <summary>
    /// 完成条件
    /// 使用k,v格式，参见WCGTutorialActorCondition
    /// </summary>
    public WCGTutorialConditionGroupObj complete_condition;
    /// <summary>
    /// 功能解锁类型
    /// </summary>
    public EWCGLockFuncType unlock_func;
    /// <summary>
    /// 达成位置
    /// </summary>
    public EWCGUIViewType go_to;
    /// <summary>
    /// 节点跳转参数addInfo, 同阶段
    /// </summary>
    public List<WCGTutorialEffectSerializeInfo> go_to_deal_info_list;
}

/// <summary>
/// A growth level keyed by level. The next level is found by looking up next_level as a key.
/// </summary>
[System.Serializable]
public class WCGGrowUpProgressRefObj : _IALBasicRefObj
{
    /// <summary>
    /// 等级
    /// </summary>
    public long level;
    /// <summary>
    /// 下一级等级
    /// </summary>
    public long next_level;
    /// <summary>
    /// 奖励id
    /// </summary>
    public long reward_id;
    /// <summary>
    /// 节点列表
    /// </summary>
    public List<WCGGrowUpNodeRefObj> node_list;
    /// <summary>
    /// 解锁功能列表
    /// </summary>
    public List<EWCGLockFuncType> unlock_func_list;
    /// <summary>
    /// 功能解锁类型对应的按钮跳转界面类型
    /// </summary>
    public List<EWCGUIViewType> go_to_for_func_list;
    /// <summary>
    /// 界面描述格式化参数
    /// </summary>
    public List<string> args;

    public long _refId
    {
        get {
            return this.level;
        }
    }

    /// <summary>
    /// 根据节点id获取节点数据
    /// </summary>
    /// <param name="_nodeId">节点id</param>
    /// <returns></returns>
    public WCGGrowUpNodeRefObj getActivityStep(int _nodeId) {
        if (this.node_list == null) {
            return null;
        }

        WCGGrowUpNodeRefObj vStep = null;
        for (int i = 0; i < this.node_list.Count; i++) {
            vStep = this.node_list[i];
            if (vStep == null) {
                continue;
            }

            if (vStep.id == _nodeId) {
                return vStep;
            }
        }

        return null;
    }

}

/// <summary>
/// 成长progress
/// </summary>
public class WCGSOGrowUpProgressRefSet : _TALSOBasicRefSet<WCGGrowUpProgressRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "grow_up_progress";
        }
    }
}
/// <summary>
/// One honor definition per settlement honor type.
/// </summary>
[System.Serializable]
public class WCGBattleHonorRefObj:_IALBasicRefObj
{
    /// <summary>
    /// 荣誉类型
    /// </summary>
    public EWCGBattleSettlementHonor honor_type;
    /// <summary>
    /// 是否可见
    /// </summary>
    public bool show_or_not;
    /// <summary>
    /// 荣誉小图标
    /// </summary>
    public WCGGSpriteIndex honor_sprite;
    /// <summary>
    /// 荣誉大图标
    /// </summary>
    public WCGGTextureIndex honor_texture;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 限制条件
    /// </summary>
    public WCGTeamConditionGroupObj limit_condition;
    /// <summary>
    /// 提纯值起点
    /// </summary>
    public int top_score;
    /// <summary>
    /// 胜利提纯值
    /// </summary>
    public WCGTeamVariableGroupObj win_score_formula;
    /// <summary>
    /// 败北提纯值
    /// </summary>
    public WCGTeamVariableGroupObj lose_score_formula;
    /// <summary>
    /// 平局提纯值
    /// </summary>
    public WCGTeamVariableGroupObj draw_score_formula;
    /// <summary>
    /// 优先级
    /// </summary>
    public int priority;
    /// <summary>
    /// 是否展示
    /// </summary>
    public bool isSettleHonorShow;
    /// <summary>
    /// 三方单局数据比较公式
    /// </summary>
    public WCGTeamVariableGroupObj honor_comparison;

    public long _refId
    {
        get
        {
            // The key is the numeric value of honor_type. Each honor type therefore maps to at
            // most one row, and renumbering the enum changes the keys.
            return (int)this.honor_type;
        }
    }
}
public class WCGSOBattleHonorRefSet : _TALSOBasicRefSet<WCGBattleHonorRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "battle_honor";
        }
    }
}

/// <summary>
/// Avatar background rows, keyed by id.
/// </summary>
[System.Serializable]
public class WCGSOIconBgkRefObj:_IALBasicRefObj
{
    /// <summary>
    /// id
    /// </summary>
    public long id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string des;
    /// <summary>
    /// 是否免费
    /// </summary>
    public bool isFree;
    /// <summary>
    /// 解锁需要的钻石
    /// </summary>
    public List<LANRARIAGoodsPriceInfoObj> unlockCostList;
    /// <summary>
    /// 排序id
    /// </summary>
    public long sortId;
    /// <summary>
    /// 可使用次数
    /// </summary>
    public int allowUseTime;
    /// <summary>
    /// bkg贴图资源
    /// </summary>
    public WCGGTextureIndex iconTex;
    /// <summary>
    /// 是否禁止列表显示
    /// </summary>
    public bool disable_cannot_see;

    /// <summary>
    /// Rows are keyed by id. sortId only affects ordering, not lookup.
    /// </summary>
    public long _refId
    {
        get
        {
            return this.id;
        }
    }

}

public class WCGSOIconBgkRefSet : _TALSOBasicRefSet<WCGSOIconBgkRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "icon_bgk";
        }
    }
}
/// <summary>
/// Item table rows, keyed by id.
/// </summary>
[System.Serializable]
public class WCGItemRefObj:_IALBasicRefObj
{
    /// <summary>
    /// id
    /// </summary>
    public long id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 物品描述
    /// </summary>
    public string des;
    /// <summary>
    /// 物品类型
    /// </summary>
    public EWCGBagItemType itemType;
    /// <summary>
    /// 能否卖出
    /// </summary>
    public bool canSell;
    /// <summary>
    /// 出售价格
    /// </summary>
    public List<LANRARIAGoodsPriceInfoObj> sellPrice;
    /// <summary>
    /// 是否能使用
    /// </summary>
    public bool canUse;
    /// <summary>
    /// 是否能批量使用
    /// </summary>
    public bool canBatchUse;
    /// <summary>
    /// 召唤时间加速秒数
    /// </summary>
    public long summon_speedupsec;
    /// <summary>
    /// 使用条件
    /// </summary>
    public WCGTutorialConditionGroupObj useCondition;
    /// <summary>
    /// 改使用条件的不满足提示描述
    /// </summary>
    public string conditionsNotEnoughDes;
    /// <summary>
    /// 使用结果Effects
    /// </summary>
    public string effects;
    /// <summary>
    /// 使用消耗
    /// </summary>
    public List<LANRARIAGoodsPriceInfoObj> costItemList;
    /// <summary>
    /// 该消耗不足时的提示
    /// </summary>
    public string costNotEnoughDes;
    /// <summary>
    /// 获得币种类型
    /// </summary>
    public EWCGCurrency gainCurrencyType;
    /// <summary>
    /// 自选道具类型
    /// </summary>
    public List<LANRARIAGoodsPriceInfoObj> optionUniformList;
    /// <summary>
    /// 是否自动进行使用处理
    /// </summary>
    public bool isAutoUse;
    /// <summary>
    /// 自选数量
    /// </summary>
    public int optionCount;
    /// <summary>
    /// 获得道具后需要红点
    /// </summary>
    public bool needRedTipWhenAdd;
    /// <summary>
    /// 所有获得道具effect操作是否已处理
    /// 应用场景
    /// 1.效果section第一部分由服务器处理,第二部分客户端处理
    /// 2.效果section全部由服务器处理
    /// 3.效果section全部由客户端处理
    /// true情况一
    /// false情况二三
    /// </summary>
    public bool isAllEffectDeal;
    /// <summary>
    /// 预处理使用条件
    /// </summary>
    public WCGTutorialConditionGroupObj preUseCondition;
    /// <summary>
    /// 预处理效果
    /// </summary>
    public string pre_effects;

    /// <summary>
    /// Items are keyed by id.
    /// </summary>
    public long _refId
    {
        get
        {
            return this.id;
        }
    }
}
/// <summary>
/// 物品配置表
/// </summary>
public class WCGSOItemRefSet : _TALSOBasicRefSet<WCGItemRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "bag_item";
        }
    }
}
/// <summary>
/// A single attribute bonus of a rune: which panel property it adds to and by how much.
/// </summary>
[System.Serializable]
public class WCGRuneAttributeInfoObj
{
    /// <summary>
    /// 属性类型
    /// </summary>
    public EWCGActorPanelPropertyType type;
    /// <summary>
    /// 加值
    /// </summary>
    public int num;
}
/// <summary>
/// 神符数据
/// </summary>
[System.Serializable]
public class WCGRuneRefObj : _IALBasicRefObj
{
    /// <summary>
    /// 神符id
    /// </summary>
    public long id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 图标
    /// </summary>
    public WCGGSpriteIndex icon;
    /// <summary>
    /// 框底图
    /// </summary>
    public WCGGSpriteIndex bgicon;
    /// <summary>
    /// 解锁等级
    /// </summary>
    public int needlvl;
    /// <summary>
    /// 品质色
    /// </summary>
    public EWCGQuality quality;
    /// <summary>
    /// 属性数值
    /// </summary>
    public List<WCGRuneAttributeInfoObj> attributeList;
    /// <summary>
    /// 描述
    /// </summary>
    public string des;

    /// <summary>
    /// Runes are keyed by id.
    /// </summary>
    public long _refId
    {
        get
        {
            return this.id;
        }
    }


}

/// <summary>
/// 符文
/// </summary>
public class WCGSORuneRefSet : _TALSOBasicRefSet<WCGRuneRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "rune";
        }
    }
}

/// <summary>
/// The uniform table is read from the same shared refdata bundle as the other tables.
/// </summary>
public class WCGSOUniformRefSet : _TALSOBasicRefSet<WCGSOUniformRefObj>
{
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

	public static string objName
	{
		get
		{
			return "uniform";
		}
	}
}

/// <summary>
/// Local push definitions. The id is an int, widened to long for the key.
/// </summary>
[System.Serializable]
public class WCGLocalPushRefObj:_IALBasicRefObj
{
    /// <summary>
    /// id
    /// </summary>
    public int id;
    /// <summary>
    /// 时间类型
    /// </summary>
    public EWCGLocalPushTimeType timeType;
    /// <summary>
    /// 内容类型
    /// </summary>
    public EWCGLocalPushContentType contentType;
    /// <summary>
    /// 是否推送
    /// </summary>
    public bool isPush;
    /// <summary>
    /// 标题
    /// </summary>
    public string title;
    /// <summary>
    /// 内容
    /// </summary>
    public string content;
    /// <summary>
    /// 最小时间偏
    /// </summary>
    public long minSecInterval;
    /// <summary>
    /// 最大时间偏
    /// </summary>
    public long MaxSecInterval;
    /// <summary>
    /// 固定时点-时
    /// </summary>
    public int hour;
    /// <summary>
    /// 固定时点-分
    /// </summary>
    public int minute;
    /// <summary>
    /// 固定时点-秒
    /// </summary>
    public int second;
    /// <summary>
    /// 是否重复
    /// </summary>
    public bool isRepeat;
    /// <summary>
    /// 重复天数
    /// </summary>
    public long repeatTime;

    public long _refId
    {
        get
        {
            // The int id widens to long without loss.
            return this.id;
        }
    }


}
public class WCGSOLocalPushRefSet : _TALSOBasicRefSet<WCGLocalPushRefObj>
{
    /// <summary>
    /// 资源包路径
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /// <summary>
    /// 资源名
    /// </summary>
    public static string objName
    {
        get
        {
            return "local_push";
        }
    }
}
/// <summary>
/// 自定义战斗
/// </summary>
[System.Serializable]
public class WCGCustomBattleRefObj:_IALBasicRefObj
{   
    /// <summary>
    /// id
    /// </summary>
    public long Id;
    /// <summary>
    /// 副本ID
    /// </summary>
    public long dungeonId;
    /// <summary>
    /// 名字
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 匹配类型
    /// </summary>
    public EWCGCustomMatchType match_type;

    public long _refId
    {
        get
        {
            // The key is the capitalised Id field. dungeonId is not part of the key.
            return this.Id;
        }
    }
}
