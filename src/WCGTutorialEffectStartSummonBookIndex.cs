/*
 * Holds an index into the summon books for a tutorial step, parsed as a single int. The effect
 * type it reports is C_START_SUMMON_BOOK_INDEX.
 */
using UnityEngine;
using System;

/// <summary>
/// 召唤其中的一个召唤书
/// </summary>
public class WCGTutorialEffectStartSummonBookIndex : _AWCGTutorialEffectInfo
{
    private int _m_lIndex;

    protected WCGTutorialEffectStartSummonBookIndex()
    {
        
    }

    public int index
    {
        get
        {
            return _m_lIndex;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get 
        {
            return EWCGTutorialEffectType.C_START_SUMMON_BOOK_INDEX;
        }
    }
    public static new WCGTutorialEffectStartSummonBookIndex readVariable(string _str)
    {
        // Null or empty input returns null before any object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_START_SUMMON_BOOK_INDEX example: enum:index....， Error Str: " + _str);
            return null;
        }
        WCGTutorialEffectStartSummonBookIndex stInfo = new WCGTutorialEffectStartSummonBookIndex();

        try
        {
            // Only one int is read, such as "1". Text with a colon, or a value outside the int
            // range, is logged and returns null. No check against the number of books is made
            // here.
            stInfo._m_lIndex = int.Parse(_str);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - C_START_SUMMON_BOOK_INDEX example: enum:index....， Error Str: " + _str);
        } 
        
        return null;
    }
}
