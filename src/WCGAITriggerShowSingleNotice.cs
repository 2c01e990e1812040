/// <summary>
/// 显示单条战场提示 to the local team when it stands in the relation to the actor's team. Text as WCGAITriggerShowNotice.
/// </summary>
public class WCGAITriggerShowSingleNotice : WCGAITriggerShowNotice
{
    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SHOW_SINGLE_NOTICE; }
    }

    public static new WCGAITriggerShowSingleNotice read(string _str)
    {
        return _read(new WCGAITriggerShowSingleNotice(), _str);
    }
}
