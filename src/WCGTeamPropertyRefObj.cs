/*
 * Defines team property rows keyed by the property type's integer value, each with a name, an icon
 * and a description. The row class itself carries the SO prefix, and WCGSOTeamPropertyRefSet,
 * exposing "team_property", holds it.
 */
using UnityEngine;
using System;
using GarvaFen;

[Serializable]
public class WCGSOTeamPropertyRefObj : _IALBasicRefObj
{
    public EWCGTeamPropertyType team_property_type;
    public string name;                             //-- 属性名
    public WCGGSpriteIndex icon;                                   //-- 属性类型小图标
    public string desc;                             //-- 属性介绍

    #region _IALBasicRefObj implementation
    public long _refId
    {
        get
        {
            return (int)team_property_type;
        }
    }
    #endregion

}
public class WCGSOTeamPropertyRefSet : _TALSOBasicRefSet<WCGSOTeamPropertyRefObj>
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
            return "team_property";
        }
    }
    #endregion
}
