using System;
using UnityEngine;

/// <summary>
/// 把目标从中心推开. Text: center_target:weight:distance:speed:timeMS; the longest move is speed*time/1000.
/// </summary>
public class WCGEffectSingleMove : _AWCGEffectInfo
{
    private EWCGEffectTargetType _m_eCenterTargetType;
    private int _m_iMoveWeight;
    private int _m_iMoveDistance;
    private int _m_iMoveSpeed;
    private int _m_iMoveTimeMS;

    public WCGEffectSingleMove()
    {
    }

    public EWCGEffectTargetType centerTargetType
    {
        get { return _m_eCenterTargetType; }
    }

    public int moveWeight
    {
        get { return _m_iMoveWeight; }
    }

    public int moveDistance
    {
        get { return _m_iMoveDistance; }
    }

    public int moveSpeed
    {
        get { return _m_iMoveSpeed; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SINGLE_MOVE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSingleMove readVariable(string _str)
    {
        WCGEffectSingleMove t_info = new WCGEffectSingleMove();
        string[] t_strArr = _str.Split(new char[] { ':' }, 5);
        if (t_strArr.Length < 5)
        {
            Debug.LogError("效果配置错误 - SINGLE_MOVE example: enum:centerTargetType:moveWeight:moveDistance:moveSpeed:moveTimeMS Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eCenterTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_iMoveWeight = int.Parse(t_strArr[1]);
            t_info._m_iMoveDistance = int.Parse(t_strArr[2]);
            t_info._m_iMoveSpeed = int.Parse(t_strArr[3]);
            t_info._m_iMoveTimeMS = int.Parse(t_strArr[4]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SINGLE_MOVE example: enum:centerTargetType:moveWeight:moveDistance:moveSpeed:moveTimeMS Error Str: " + _str);
            return null;
        }
    }

    /// <summary>
    /// The longest move, speed over the move time: 500 over 300 ms gives 150.
    /// </summary>
    public int maxMovDis
    {
        get { return _m_iMoveSpeed * _m_iMoveTimeMS / 1000; }
    }
}
