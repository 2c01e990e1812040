/// <summary>
/// 开始点击英雄技能动作
/// </summary>
public class WCGTutorialEffectClickHeroSkill : _AWCGTutorialEffectInfo
{
    private long _m_iHeroId;

    protected WCGTutorialEffectClickHeroSkill()
    {

    }

    public long HeroID { get { return _m_iHeroId; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.CLICK_HERO_SKILL; } }

    public static WCGTutorialEffectClickHeroSkill readVariable(string _str)
    {
        WCGTutorialEffectClickHeroSkill __variable = new WCGTutorialEffectClickHeroSkill();
        // Text that long.Parse rejects is logged, but an object is still returned with HeroID 0,
        // so this reader never returns null.
        try
        {
            __variable._m_iHeroId = long.Parse(_str);
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - WCGTutorialEffectClickHeroSkill example: enum:HeroID Error Str: " + _str);
        }
        return __variable;
    }
}
