using System;
using UnityEngine;

/// <summary>
/// 瞬移到目标旁, moveDis past (or before, when negative) it. Text: target:distance:knock_move_time_ms(:weight).
/// </summary>
public class WCGEffectTeleport : _AWCGEffectInfo
{
    private EWCGEffectTargetType _m_eTeleportTargetType;
    private int _m_iMoveDis;
    private int _m_iKnockMoveTimeMS;
    private int _m_iMoveWeight = 0;

    public WCGEffectTeleport()
    {
    }

    public EWCGEffectTargetType teleportTargetType
    {
        get { return _m_eTeleportTargetType; }
    }

    public int moveDis
    {
        get { return _m_iMoveDis; }
    }

    public int knockMoveTimeMS
    {
        get { return _m_iKnockMoveTimeMS; }
    }

    public int moveWeight
    {
        get { return _m_iMoveWeight; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.TELEPORT; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectTeleport readVariable(string _str)
    {
        WCGEffectTeleport t_info = new WCGEffectTeleport();
        string[] t_strArr = _str.Split(new char[] { ':' }, 4);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("效果配置错误 - TELEPORT example: enum:teleportTargetType:moveDis:knockMoveTimeMS(:moveWeight) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTeleportTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_iMoveDis = int.Parse(t_strArr[1]);
            t_info._m_iKnockMoveTimeMS = int.Parse(t_strArr[2]);
            if (t_strArr.Length > 3)
            {
                t_info._m_iMoveWeight = int.Parse(t_strArr[3]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - TELEPORT example: enum:teleportTargetType:moveDis:knockMoveTimeMS(:moveWeight) Error Str: " + _str);
            return null;
        }
    }
}
