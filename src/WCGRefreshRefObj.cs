/*
 * Defines refresh schedules keyed by the refresh type's integer value, each with a start
 * reference, a first offset and an interval. The set class exposes the "dailyplayerrefresh" object
 * name, which differs from the class name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGRefreshRefObj : _IALBasicRefObj
{
    public EWCGRefreshType refreshtype;
    public ERefrshStartRefer startRefer;
    public int firstSec;                    //-- 刷新开始偏移值
    public int interval;                    //-- 刷新间隔

    #region _IALBasicRefObj implementation

    public long _refId
    {
        get
        {
            return (int)refreshtype;
        }
    }
    #endregion

}

public class WCGSORefreshRefSet : _TALSOBasicRefSet<WCGRefreshRefObj>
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
            return "dailyplayerrefresh";
        }
    }
    #endregion
}
