/*
 * Defines activity reward boxes keyed by id, each with a name, a description and its arguments, a
 * reward id, an icon and the activity score needed. WCGSOTaskActiveBoxRefSet exposes
 * "task_active_box".
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGTaskActiveBoxRefObj : _IALBasicRefObj
{
    public long id;
    public string name;                     //-- 宝箱名字
    public string desc;                     //-- 描述
    public List<string> desc_args;
    public long reward_id;                  //-- 对应奖励
    public WCGGSpriteIndex icon;                           //-- 图标
    /// <summary>
    /// The threshold is only stored; this class neither compares it with a score nor checks the
    /// ordering between boxes.
    /// </summary>
    public int need_active_score;           //-- 活跃度分数需求

    #region _IALBasicRefObj implementation
    public long _refId
    {
        get
        {
            return id;
        }
    }
    #endregion

}
public class WCGSOTaskActiveBoxRefSet : _TALSOBasicRefSet<WCGTaskActiveBoxRefObj>
{
    #region _IALSOBasicRefSet implementation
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
            return "task_active_box";
        }
    }
    #endregion
}
