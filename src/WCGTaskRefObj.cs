/*
 * Task record keyed by id. It holds the display text and icon, a reward reference, visibility, and
 * a one-tap navigation target with its instructions. It also holds the quality, target count,
 * accept and completion condition groups, and raw counter condition and effect strings.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGTaskRefObj : GarvaFen._IALBasicRefObj
{
    // 实现getter。
    public long _refId
    {
        get
        {
            return id;
        }
    }

    /** @brief 每个记录的唯一Id。*/
    public long id;

	public WCGGSpriteIndex icon;	// 图标guid

	public string name;         // 名称
	public string desc;         // 简介

    public long reward_id;             // 奖励引用。

    public bool is_hide;   // 是否隐藏
	public EWCGUIViewType go_to;     // 接取任务后一键操作对应 界面
	public List<WCGTutorialEffectSerializeInfo> go_to_deal_info_list;    // 接取任务后 一键操作时执行的指令(提示/打开特定界面)

    public EWCGQuality quality;

    public int target_num;          // 进度总计

    // 接取条件
    public  WCGTutorialConditionGroupObj can_join_condition;
    // 完成指标
    public  WCGTutorialConditionGroupObj complete_condition;
    // 进度统计条件
    public  string  counter_conditon;           //  c_condition;char,as:x1(a,b)|x2(c,d=1,e)
    // 完成时执行的动作
    public  string  counter_effects;
}
