/*
 * Holds one summon ID for a tutorial step that starts a summon, parsed from a plain number. The
 * effect type it reports is C_START_SUMMON_BOOK.
 */
using UnityEngine;
using System;

/// <summary>
/// 召唤其中的一个召唤书
/// </summary>
public class WCGTutorialEffectStartSummonBook : _AWCGTutorialEffectInfo
{
    private long _m_lSummonId;

    protected WCGTutorialEffectStartSummonBook()
    {
        // Zero is the ID held until readVariable parses one.
        _m_lSummonId = 0;
    }

    public long summonId
    {
        get
        {
            return _m_lSummonId;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get 
        {
            return EWCGTutorialEffectType.C_START_SUMMON_BOOK;
        }
    }
    public static new WCGTutorialEffectStartSummonBook readVariable(string _str)
    {
        // Null or empty input returns null.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_START_SUMMON_BOOK example: enum:summonId....， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectStartSummonBook stInfo = new WCGTutorialEffectStartSummonBook();

        try
        {
            // The string must be a single long with no separators, such as "2003". Anything else
            // is logged and gives null.
            stInfo._m_lSummonId = long.Parse(_str);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - C_START_SUMMON_BOOK example: enum:summonId....， Error Str: " + _str);
        } 
        
        return null;
    }
}
