/*
 * Out-of-combat tutorial record holding a trigger condition group, the tutorial window to show,
 * the node it leads to and a flag to disable it. Its ref set names the 'tutorial' table in the
 * shared refdata bundle.
 */
using System;
using UnityEngine;
using GarvaFen;

[Serializable]
public class WCGOutCombatTutorialRef : _IALBasicRefObj
{
    // 先列表区

    public long id;                                 // ID
    public WCGTutorialConditionGroupObj condition_group_obj;// 触发条件

    // 后列表区
    public WCGBattleTutorialLevelInfo tutorial_info;    // 引导动作信息
    public WCGTutorialNodeID end_node_id;           // 去向节点ID
    public bool is_disenable;                       // 是否可用

    public long _refId
    {
        get { return id; }
    }
}

public class WCGSOOutCombatTutorialRefSet : _TALSOBasicRefSet<WCGOutCombatTutorialRef>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "tutorial"; }
    }
}
