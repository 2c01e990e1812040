using System;
using UnityEngine;

/// <summary>
/// 占领目标所在区域. Text: target.
/// </summary>
public class WCGEffectTakeArea : _AWCGEffectInfo
{
    private EWCGEffectTargetType _m_eAreaTargetType;

    public WCGEffectTakeArea()
    {
    }

    public EWCGEffectTargetType AreaTargetType
    {
        get { return _m_eAreaTargetType; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.TAKE_AREA; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectTakeArea readVariable(string _str)
    {
        WCGEffectTakeArea t_info = new WCGEffectTakeArea();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("效果配置错误 - TAKE_AREA example: enum:AreaTargetType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eAreaTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - TAKE_AREA example: enum:AreaTargetType Error Str: " + _str);
            return null;
        }
    }
}
