/*
 * Builds a card-skill-tip tutorial effect from a "cardId:skillRefId" string, holding both longs,
 * with type C_OPEN_CARD_SKILL_TIP. readVariable rejects an empty string, then a string with fewer
 * than two pieces, then any piece that fails to parse, and it logs and returns null each time.
 */
using UnityEngine;
using System;

/// <summary>
/// 打开卡牌技能Tip界面
/// </summary>
public class WCGTutorialEffectOpenCardSkillTip : _AWCGTutorialEffectInfo
{
    private long _m_lCardId;

    private long _m_lSkillRefId;

    /// <summary>
    /// Protected, so instances come from readVariable outside this class and its subclasses.
    /// </summary>
    protected WCGTutorialEffectOpenCardSkillTip()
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
    /// 卡牌技能ID
    /// </summary>
    public long skillRefId
    {
        get
        {
            return _m_lSkillRefId;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_OPEN_CARD_SKILL_TIP;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectOpenCardSkillTip readVariable(string _str)
    {
        //  example: cardId:skillRefId....
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_OPEN_CARD_SKILL_TIP example: enum:cardId:skillRefId...." +
                        "， Error Str: " + _str);
            return null;
        }
        string[] _param = _str.Split(':');
        // Only the first two pieces matter: "3001:45:9" yields card 3001 and skill 45.
        if (_param.Length < 2)
        {
            Debug.LogError("效果配置错误 - C_OPEN_CARD_SKILL_TIP example: enum:cardId:skillRefId...." +
                        "， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectOpenCardSkillTip _info = new WCGTutorialEffectOpenCardSkillTip();
        // Both parses must succeed before the object is returned. A bad skill ID after a good card
        // ID still yields null, and the stored card ID is dropped.
        try
        {
            _info._m_lCardId = long.Parse(_param[0]);
            _info._m_lSkillRefId = long.Parse(_param[1]);
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - C_OPEN_CARD_SKILL_TIP example: enum:cardId:skillRefId...." +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
