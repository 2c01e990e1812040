/*
 * Parses one long summon ID into a tutorial effect of type C_OPEN_SUMMON_BOOK, returning null for
 * empty or unparsable input.
 */
using UnityEngine;
using System;

/// <summary>
/// 打开召唤卡位置并高亮
/// </summary>
public class WCGTutorialEffectOpenSummonBook : _AWCGTutorialEffectInfo
{
    private long _m_lSummonId;

    /// <summary>
    /// Protected, so code outside this class and its subclasses obtains instances through
    /// readVariable.
    /// </summary>
    protected WCGTutorialEffectOpenSummonBook()
    {
        
    }

    /// <summary>
    /// 召唤卡ID
    /// </summary>
    public long summonId
    {
        get
        {
            return _m_lSummonId;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_OPEN_SUMMON_BOOK;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectOpenSummonBook readVariable(string _str)
    {
        //  example: summonId....
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_OPEN_SUMMON_BOOK example: enum:summonId...." +
                        "， Error Str: " + _str);
            return null;
        }
        WCGTutorialEffectOpenSummonBook _info = new WCGTutorialEffectOpenSummonBook();
        // "501" gives summonId 501. Non-numeric text, extra colon pieces, or a value beyond the
        // long range throws; the catch logs it and the method returns null.
        try
        {
            _info._m_lSummonId = long.Parse(_str);
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - C_OPEN_SUMMON_BOOK example: enum:summonId...." +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
