/// <summary>
/// 追加显示战场提示 to the local team when it stands in the relation to the actor's team. Text as WCGAITriggerShowNotice.
/// </summary>
public class WCGAITriggerShowAddNotice : WCGAITriggerShowNotice
{
    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SHOW_ADD_NOTICE; }
    }

    public static new WCGAITriggerShowAddNotice read(string _str)
    {
        return _read(new WCGAITriggerShowAddNotice(), _str);
    }
}
