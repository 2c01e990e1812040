/*
 * Wraps a URL string as a tutorial effect of type C_GOTO_URL.
 */
using UnityEngine;

/// <summary>
/// 跳转到指定的URL
/// </summary>
public class WCGTutorialEffectGotoURL : _AWCGTutorialEffectInfo
{
    private string _m_sUrl;

    protected WCGTutorialEffectGotoURL()
    {
        
    }

    /// <summary>
    /// 去往URL地址
    /// </summary>
    public string url
    {
        get
        {
            return _m_sUrl;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_GOTO_URL;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectGotoURL readVariable(string _str)
    {
        // The string is stored exactly as given, with no checks, so null or empty input yields an
        // object whose url is null or empty.
        return new WCGTutorialEffectGotoURL()
        {
            _m_sUrl = _str
        };
    }
}
