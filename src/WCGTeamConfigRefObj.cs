/*
 * Defines team configurations keyed by id, each limiting how many armies and heroes a team holds
 * and carrying a name and a description. The set class exposes the "team_config" object name.
 */
using UnityEngine;
using System;
using GarvaFen;

[Serializable]
public class WCGTeamConfigRefObj : _IALBasicRefObj
{
    public long id;
    public int max_army_count;//-- 队伍兵团数量
    public int max_hero_count;//-- 队伍英雄数量
    public string name;
    public string desc;//-- 描述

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
public class WCGSOTeamConfigRefSet : _TALSOBasicRefSet<WCGTeamConfigRefObj>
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
            return "team_config";
        }
    }
    #endregion
}
