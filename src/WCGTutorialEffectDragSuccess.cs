/*
 * Reads a drag-success tutorial effect from a "type:id" string, combining an
 * EWCGTutorialEffectDragWndType value with an integer target ID, and reports itself as
 * DRAG_SUCCESS.
 */
using UnityEngine;
using System;

/// <summary>
/// 成功拖动教程效果
/// </summary>
public class WCGTutorialEffectDragSuccess : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 对应模块的类型
    /// </summary>
    private EWCGTutorialEffectDragWndType _m_eEffectDragType;

    /// <summary>
    /// 对应模块的具体id
    /// </summary>
    private int _m_iTargetId;

    protected WCGTutorialEffectDragSuccess()
    {
        // Starts at NONE; readVariable replaces it whenever it returns an object.
        _m_eEffectDragType = EWCGTutorialEffectDragWndType.NONE;
    }

    /// <summary>
    /// 获取对应效果窗口拖动类型
    /// </summary>
    public EWCGTutorialEffectDragWndType EffectDragType
    {
        get
        {
            return _m_eEffectDragType;
        }
    }

    /// <summary>
    /// 目标ID
    /// </summary>
    public int TargetID
    {
        get
        {
            return _m_iTargetId;
        }
    }

    /// <summary>
    /// 获取效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.DRAG_SUCCESS;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectDragSuccess readVariable(string _str)
    {
        string[] _strList = _str.Split(':');
        // With fewer than two colon-separated pieces the method logs and returns null; a third or
        // later piece is not used.
        if (_strList.Length < 2)
        {
            Debug.LogError("教程窗口DragSuccess配置错误 - TutorialDragSuccess example: enum:TargetID Error Str: " + _str);
            return null;
        }
        // Enum names are matched case-insensitively. A name the enum lacks, or a target ID that is
        // not an integer, throws from the parse call and leaves readVariable unhandled.
        return new WCGTutorialEffectDragSuccess()
        {
            _m_eEffectDragType = (EWCGTutorialEffectDragWndType)Enum.Parse(typeof(EWCGTutorialEffectDragWndType), _strList[0], true),
            _m_iTargetId = int.Parse(_strList[1])
        };
    }
}
