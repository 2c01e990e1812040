/*
 * Represents the drag-screen tutorial effect, which carries no data beyond its type DRAG_SCREEN.
 */
using UnityEngine;

/// <summary>
/// 拖动屏幕教程效果
/// </summary>
public class WCGTutorialEffectDragScreen : _AWCGTutorialEffectInfo
{
    protected WCGTutorialEffectDragScreen()
    {
    }

    /// <summary>
    /// 获取效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.DRAG_SCREEN;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectDragScreen readVariable(string _str)
    {
        // The string is never read, so any input, including null or empty, yields a new instance.
        WCGTutorialEffectDragScreen _info = new WCGTutorialEffectDragScreen();
        return _info;
    }
}
