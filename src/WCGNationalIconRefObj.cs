/*
 * Defines national-flag icon rows keyed by id, each holding one sprite index. Its set class
 * exposes the shared ref-data bundle path and the "national_icon" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGNationalIconRefObj : _IALBasicRefObj
{
    public long id;
    public WCGGSpriteIndex texIcon;                        //-- 国籍图标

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

public class WCGSONationalIconRefSet : _TALSOBasicRefSet<WCGNationalIconRefObj>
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
            return "national_icon";
        }
    }
    #endregion
}
