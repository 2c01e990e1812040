/// <summary>
/// Records an AI trigger run by one unit at a timeline value.
/// </summary>
public class TriggerLog : BattleLog
{
    private WCGActorLogic _m_aActor;
    private _AWCGBasicAITrigger _m_sTriggerInfo;

    public TriggerLog(long _timeline, WCGActorLogic _actor,
        _AWCGBasicAITrigger
            _trigger) :
        base(_timeline)
    {
        _m_aActor = _actor;
        _m_sTriggerInfo = _trigger;
    }

    public static void AddLog(long _timeline, WCGActorLogic _actor,
        _AWCGBasicAITrigger _trigger)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;
    }

    /// <summary>
    /// Prints only the actor's ActorRef id, not its sid as the other entries do, then the trigger's
    /// triggerType, so both references must be non-null here.
    /// </summary>
    public override string GetLog()
    {
        return string.Format("单位 {0} 执行ai trigger: {1}", _m_aActor.ActorRef.id,
            _m_sTriggerInfo.triggerType);
    }
}
