using System;
using UnityEngine;

/// <summary>
/// 为所属队伍增加战斗中的卡牌. Text: cardId:level.
/// </summary>
public class WCGEffectTeamAddCardInBattle : _AWCGEffectInfo
{
    private long _m_lCardID;
    private int _m_iCardLevel;

    public WCGEffectTeamAddCardInBattle()
    {
    }

    public long cardID
    {
        get { return _m_lCardID; }
    }

    public int cardLevel
    {
        get { return _m_iCardLevel; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_CARD; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectTeamAddCardInBattle readVariable(string _str)
    {
        WCGEffectTeamAddCardInBattle t_info = new WCGEffectTeamAddCardInBattle();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("效果配置错误 - ADD_CARD example: enum:cardID:cardLevel Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lCardID = long.Parse(t_strArr[0]);
            t_info._m_iCardLevel = int.Parse(t_strArr[1]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - ADD_CARD example: enum:cardID:cardLevel Error Str: " + _str);
            return null;
        }
    }
}
