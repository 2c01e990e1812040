/*
 * Defines guild icon rows keyed by id, each with the texture to show and a free flag. Its set
 * class exposes the shared ref-data bundle path and the "guild_icon" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGGuildIconRefObj : _IALBasicRefObj
{
    public long id;
    public WCGGTextureIndex texIcon;                       //-- 显示图片
    public bool is_free;                    //-- 不需要消耗金币购买图标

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

public class WCGSOGuildIconRefSet : _TALSOBasicRefSet<WCGGuildIconRefObj>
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
            return "guild_icon";
        }
    }
    #endregion
}
