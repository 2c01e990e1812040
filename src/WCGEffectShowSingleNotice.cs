/// <summary>
/// 显示单条战场提示 to the local team when it stands in the relation to the target's team. Text as WCGEffectShowNotice.
/// </summary>
public class WCGEffectShowSingleNotice : WCGEffectShowNotice
{
    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SHOW_SINGLE_NOTICE; }
    }

    public static new WCGEffectShowSingleNotice readVariable(string _str)
    {
        return _read(new WCGEffectShowSingleNotice(), _str);
    }
}
