/// <summary>
/// Tutorial effect holding a team skill id, parsed from the whole text with long.Parse. A failure
/// is logged, and the instance is still returned with skillID 0, so readVariable never returns
/// null.
/// </summary>
public class WCGTutorialEffectClickTeamSkill : _AWCGTutorialEffectInfo
{
    private long _m_iSkillId;

    protected WCGTutorialEffectClickTeamSkill()
    {

    }

    public long skillID { get { return _m_iSkillId; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.C_CLICK_TEAM_SKILL; } }

    public static WCGTutorialEffectClickTeamSkill readVariable(string _str)
    {
        WCGTutorialEffectClickTeamSkill __variable = new WCGTutorialEffectClickTeamSkill();
        try
        {
            __variable._m_iSkillId = long.Parse(_str);
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - WCGTutorialEffectClickTeamSkill example: enum:skillId Error Str: " + _str);
        }
        return __variable;
    }
}
