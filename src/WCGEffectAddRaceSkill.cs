/*
 * Parses an ADD_RACE_SKILL string that consists of a single race-skill ID.
 */
using System;

/// <summary>
/// 增加某种族技效果
/// </summary>
public class WCGEffectAddRaceSkill : _AWCGEffectInfo
{
    /// <summary>
    /// 种族技ID
    /// </summary>
    private long _m_lRaceSkillId;

    public WCGEffectAddRaceSkill() : base() { }

    public long RaceSkillId
    {
        get { return _m_lRaceSkillId; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_RACE_SKILL; }
    }

    /// <summary>
    /// Never returns null. On a parse failure, including a null string, it logs an error and
    /// returns the object with RaceSkillId left at 0.
    /// </summary>
    public static WCGEffectAddRaceSkill readVariable(string _str)
    {
        WCGEffectAddRaceSkill variable = new WCGEffectAddRaceSkill();

        try
        {
            variable._m_lRaceSkillId = Int64.Parse(_str);
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("Error Format for WCGEffectAddRaceSkill -  example: long.... Error Str: " + _str);
        }

        return variable;
    }
}
