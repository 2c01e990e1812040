/*
 * Turns a "(x,y,z)" string into a move-focus tutorial effect that holds a Vector3 target and has
 * type MOVE_FOCUS. readVariable always returns an object and uses the private Parse helper to
 * build the vector.
 */
using UnityEngine;
using System;

/// <summary>
/// 移动左侧焦点
/// </summary>
public class WCGTutorialEffectMoveFocus : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 焦点移动目标位置
    /// </summary>
    private Vector3 _m_vTargetVector;

    /// <summary>
    /// Unlike most sibling effects this constructor is public, so an instance can also be created
    /// directly with a zero target.
    /// </summary>
    public WCGTutorialEffectMoveFocus()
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
            return EWCGTutorialEffectType.MOVE_FOCUS;
        }
    }

    public static WCGTutorialEffectMoveFocus readVariable(string _str)
    {
        //  example: (1.2,2.1,0)
        WCGTutorialEffectMoveFocus _info = new WCGTutorialEffectMoveFocus();
        // Any exception from Parse, such as a null string or a non-numeric coordinate, is logged
        // and leaves TargetVector at Vector3.zero.
        try
        {
            _info._m_vTargetVector = Parse(_str);
        }
        catch (Exception)
        {
            Debug.LogError("Error Format for WCGTutorialEffectMoveFocus -  example: long...." +
                " Error Str: " + _str);
        }

        return _info;
    }
    
    /// <summary>
    /// 格式（1.2,2.1,0）
    /// </summary>
    private static Vector3 Parse(string _str)
    {
        // Parentheses are removed wherever they appear, so "(1.2,2.1,0)" becomes "1.2,2.1,0" and
        // gives (1.2, 2.1, 0). Fewer than three pieces returns Vector3.zero without a log, and
        // pieces after the third are ignored.
        _str = _str.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] _list = _str.Split(',');
        if (_list.Length < 3)
        {
            return Vector3.zero;
        }
        return new Vector3(float.Parse(_list[0]), float.Parse(_list[1]), float.Parse(_list[2]));
    }
}
