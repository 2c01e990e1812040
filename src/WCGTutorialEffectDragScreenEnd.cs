/*
 * Represents the end-of-screen-drag tutorial effect, which carries no data beyond its type
 * DEAG_SCREEN_END.
 */
using UnityEngine;

/// <summary>
/// 拖动屏幕结束教程效果
/// </summary>
public class WCGTutorialEffectDragScreenEnd : _AWCGTutorialEffectInfo
{
    protected WCGTutorialEffectDragScreenEnd()
    {
    }

    /// <summary>
    /// 获取效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.DEAG_SCREEN_END;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectDragScreenEnd readVariable(string _str)
    {
        // The argument is ignored; every call, even with null, returns a fresh instance.
        WCGTutorialEffectDragScreenEnd _info = new WCGTutorialEffectDragScreenEnd();
        return _info;
    }
}
