/*
 * Defines battle quick-message rows keyed by id, with text, a message type and a default flag. The
 * text is kept as configured, and no placeholder substitution happens here.
 * WCGSOQuickMessageRefSet exposes the "quick_message" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGQuickMessageRefObj : _IALBasicRefObj
{
    public long id;
    public string message_text;
    public EWCGQuickMessageType message_type;         //-- 常用语中限制replace_troop/replace_actor，其分别用于调兵和单位专属聊天
    public bool is_default;                 //-- 是否是默认配置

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
public class WCGSOQuickMessageRefSet : _TALSOBasicRefSet<WCGQuickMessageRefObj>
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
            return "quick_message";
        }
    }
    #endregion
}
