/*
 * Defines player avatar rows keyed by id, each with a texture and a free flag in the same shape as
 * the guild icon row. Its set class exposes the "player_icon" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGPlayerIconRefObj : _IALBasicRefObj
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

public class WCGSOPlayerIconRefSet : _TALSOBasicRefSet<WCGPlayerIconRefObj>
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
            return "player_icon";
        }
    }
    #endregion
}
