/// <summary>
/// 开始点击兵种卡牌动作
/// </summary>
public class WCGTutorialEffectClickArmsUI : _AWCGTutorialEffectInfo
{
    private int _m_iActorId;

    protected WCGTutorialEffectClickArmsUI()
    {

    }

    public int ActorID { get { return _m_iActorId; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.CLICK_ARMS_UI; } }

    public static WCGTutorialEffectClickArmsUI readVariable(string _str)
    {
        WCGTutorialEffectClickArmsUI __variable = new WCGTutorialEffectClickArmsUI();
        // The whole text must be an integer actor id; int.Parse is not guarded, so empty,
        // non-numeric or out-of-range text throws to the caller.
        __variable._m_iActorId = int.Parse(_str);
        return __variable;
    }
}
