/*
 * Defines startup ad rows keyed by ad_id, each with a play condition, three flags for
 * back-navigation and post-play handling, and a bundle path and object name for the ad's resource.
 * The set class exposes "start_up_ad".
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGStartUpAdRefObj : _IALBasicRefObj
{
    public long ad_id;                      //-- ID
    public WCGTutorialConditionGroupObj ad_condition;                 //-- 播放条件
    public bool is_can_roll_back_quit;      //-- 进行回退，是否直接退出启动启动页，是的话，不进行回退
    public bool is_do_last_node_enter;      //-- 播放完后是否要进行节点进入指令。
    public bool is_need_auto_remove;        //-- 播放完后是否自动将本广告节点移除
    /// <summary>
    /// These two strings are only stored; nothing in this class loads them.
    /// </summary>
    public string mono_asset_path;          //-- mono资源路径
    public string mono_obj_name;            //-- mono名字

    #region _IALBasicRefObj implementation
    public long _refId
    {
        get
        {
            return ad_id;
        }
    }
    #endregion

}
public class WCGSOStartUpAdRefSet : _TALSOBasicRefSet<WCGStartUpAdRefObj>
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
            return "start_up_ad";
        }
    }
    #endregion
}
