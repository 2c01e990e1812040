/*
 * Defines player buff rows keyed by id, with a lifetime in days, an in-battle lifetime in
 * milliseconds, and raw event condition and effect strings. WCGSOPlayerBuffRefSet exposes the
 * "player_buff" object name.
 */
using UnityEngine;
using System;
using GarvaFen;

[Serializable]
public class WCGPlayerBuffRefObj : _IALBasicRefObj
{
    public long id;//-- 主键ID
    public int lifeDay;//-- buff有效期（天数）
    public long lifeTimeMs = -1;//-- 有效期限制在即时战斗中，游戏时间过去多少毫秒后buff自动消失，-1代表一直有效，直到赛季最后一天才会消失 

    /// <summary>
    /// Both event strings are stored as text, and this class does not parse either of them.
    /// </summary>
    public string event_conditon;//-- 事件触发条件参数
    public string event_effects;//-- 事件触发效果参数，是个效果列表

    #region _IALBasicRefObj implementation

    public long _refId
    {
        get
        {
            return this.id;
        }
    }
    #endregion

}
public class WCGSOPlayerBuffRefSet : _TALSOBasicRefSet<WCGPlayerBuffRefObj>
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
            return "player_buff";
        }
    }
    #endregion
}
