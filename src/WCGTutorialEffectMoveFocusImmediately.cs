/*
 * Turns a "(x,y,z)" string into a focus-move effect of type SWITCH_FOCUS_IMMEDIATELY, holding the
 * target as a Vector3. readVariable always hands back an object and relies on its own private
 * Parse for the coordinates.
 */
using UnityEngine;
using System;

/// <summary>
/// 立刻移动焦点 不等待
/// </summary>
public class WCGTutorialEffectMoveFocusImmediately : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 焦点移动目标位置
    /// </summary>
    private Vector3 _m_vTargetVector;

    /// <summary>
    /// The constructor is public here, so callers may create an instance directly, and its target
    /// then stays at zero.
    /// </summary>
    public WCGTutorialEffectMoveFocusImmediately()
    {

    }

    /// <summary>
    /// 焦点移动目标位置
    /// </summary>
    public Vector3 TargetVector
    {
        get
        {
            return _m_vTargetVector;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.SWITCH_FOCUS_IMMEDIATELY;
        }
    }

    public static WCGTutorialEffectMoveFocusImmediately readVariable(string _str)
    {
        //  example: (1.2,2.1,0)
        WCGTutorialEffectMoveFocusImmediately _info = new WCGTutorialEffectMoveFocusImmediately();
        // When Parse throws, for example on null input or a coordinate like "a", the error is
        // logged and the object is returned with TargetVector still Vector3.zero.
        try
        {
            _info._m_vTargetVector = Parse(_str);
        }
        catch (Exception)
        {
            Debug.LogError("Error Format for WCGTutorialEffectMoveFocusImmediately -  example: long...." +
                " Error Str: " + _str);
        }

        return _info;
    }

    /// <summary>
    /// 格式（1.2,2.1,0）
    /// </summary>
    private static Vector3 Parse(string _str)
    {
        // Both brackets are stripped before splitting on commas: "(0,5,0)" turns into three pieces
        // and gives (0, 5, 0). A string with only two pieces silently gives Vector3.zero, and a
        // fourth piece is dropped.
        _str = _str.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] _list = _str.Split(',');
        if (_list.Length < 3)
        {
            return Vector3.zero;
        }
        return new Vector3(float.Parse(_list[0]), float.Parse(_list[1]), float.Parse(_list[2]));
    }
}
