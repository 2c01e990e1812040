/*
 * Parses a single long card ID into a tutorial effect of type C_OPEN_CARD_INFO, returning null
 * when the string is empty or not a valid long.
 */
using UnityEngine;
using System;

/// <summary>
/// 打开人物信息界面
/// </summary>
public class WCGTutorialEffectOpenCardInfo : _AWCGTutorialEffectInfo
{
    private long _m_lCardId;

    /// <summary>
    /// Protected, so code outside this class and its subclasses uses readVariable.
    /// </summary>
    protected WCGTutorialEffectOpenCardInfo()
    {
        
    }

    /// <summary>
    /// 卡牌ID
    /// </summary>
    public long cardId
    {
        get
        {
            return _m_lCardId;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_OPEN_CARD_INFO;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectOpenCardInfo readVariable(string _str)
    {
        //  example: cardId....
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_OPEN_CARD_INFO example: enum:cardId...." +
                        "， Error Str: " + _str);
            return null;
        }
        WCGTutorialEffectOpenCardInfo _info = new WCGTutorialEffectOpenCardInfo();
        // "3001" gives cardId 3001. Anything int64 cannot hold, including extra text such as
        // "3001:2", throws; the error is logged and null is returned.
        try
        {
            _info._m_lCardId = long.Parse(_str);
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - C_OPEN_CARD_INFO example: enum:cardId...." +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
