/*
 * Defines ranked-match robot rows keyed by robot_id, each with a name, an icon id and a grade
 * range that WCGRangeValue parses from "min:max" text. A set class exposes the "qualifying_robot"
 * object name.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGRangeValue
{
    private int _m_iMin = 0;
    private int _m_iMax = 0;

    /// <summary>
    /// Needs exactly two pieces: "3:7" gives min 3 and max 7, while "5" or "1:2:3" leaves both at
    /// 0. A non-numeric piece makes Int32.Parse throw, and min is not checked against max.
    /// </summary>
    public WCGRangeValue(string value)
    {
        string[] args = value.Split(':');
        if (args.Length == 2)
        {
            this._m_iMin = Int32.Parse(args[0]);
            this._m_iMax = Int32.Parse(args[1]);
        }
    }

    public int min
    {
        get
        {
            return this._m_iMin;
        }
    }

    public int max
    {
        get
        {
            return this._m_iMax;
        }
    }
}

[Serializable]
public class WCGQualifyingRobotRefObj : _IALBasicRefObj
{
    public long robot_id;                   //-- ID
    public string name;                      //-- 玩法名称
    public WCGRangeValue grade;      //-- 随机军衔
    public long player_icon_id;             //-- 头像

    #region _IALBasicRefObj implementation
    public long _refId
    {
        get
        {
            return this.robot_id;
        }
    }
    #endregion

}
public class WCGSOQualifyingRobotRefSet : _TALSOBasicRefSet<WCGQualifyingRobotRefObj>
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
            return "qualifying_robot";
        }
    }
    #endregion
}
