/// <summary>
/// 开始点击英雄UI动作
/// </summary>
public class WCGTutorialEffectClickHeroUI : _AWCGTutorialEffectInfo
{
    private int _m_iHeroId;

    protected WCGTutorialEffectClickHeroUI()
    {

    }

    public int HeroID { get { return _m_iHeroId; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.CLICK_HERO_UI; } }

    public static WCGTutorialEffectClickHeroUI readVariable(string _str)
    {
        WCGTutorialEffectClickHeroUI __variable = new WCGTutorialEffectClickHeroUI();
        // Unlike the skill variant, a bad id is not caught: int.Parse throws to the caller for
        // empty, non-numeric or out-of-range text.
        __variable._m_iHeroId = int.Parse(_str);
        return __variable;
    }
}
