/*
 * Function unlock record holding the function type, the condition group that unlocks it and a tip
 * text. Its ref set names the 'unlock' table.
 */
using System;
using UnityEngine;
using GarvaFen;

[Serializable]
public class WCGFunctionUnlockRefObj : _IALBasicRefObj
{
    //******************************列表数据************************************
    public EWCGFunctionType type;   // 类型
    public WCGTutorialConditionGroupObj condition_group_obj;    // 解锁触发条件
    public string unlock_tip;     // 解锁提示
    //******************************通用数据************************************

    public long _refId
    {
        // The function type's int value serves as the record's key, widened to long.
        get { return (int)type; }
    }
}

public class WCGSOFunctionUnlockRefSet : _TALSOBasicRefSet<WCGFunctionUnlockRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "unlock"; }
    }
}
