/*
 * Parses one integer position index into a tutorial effect of type C_OPEN_SUMMON_BOOK_INDEX,
 * returning null when the string is empty or cannot be parsed.
 */
using UnityEngine;
using System;

/// <summary>
/// 召唤卡选择位置高亮
/// </summary>
public class WCGTutorialEffectOpenSummonBookIndex : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// Holds an int despite the l in its name; the index property exposes it unchanged.
    /// </summary>
    private int _m_lIndex;

    protected WCGTutorialEffectOpenSummonBookIndex()
    {
        
    }

    /// <summary>
    /// 召唤卡位置索引
    /// </summary>
    public int index
    {
        get
        {
            return _m_lIndex;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_OPEN_SUMMON_BOOK_INDEX;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectOpenSummonBookIndex readVariable(string _str)
    {
        //  example: index....
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_OPEN_SUMMON_BOOK_INDEX example: enum:index...." +
                        "， Error Str: " + _str);
            return null;
        }
        WCGTutorialEffectOpenSummonBookIndex _info = new WCGTutorialEffectOpenSummonBookIndex();
        // int.Parse here means "2" gives index 2, but a value beyond the int range, for example
        // "3000000000", throws and is logged, and the method returns null.
        try
        {
            _info._m_lIndex = int.Parse(_str);
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - C_OPEN_SUMMON_BOOK_INDEX example: enum:index...." +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
