/// <summary>
/// Passes when the equitable arena manager reports the arena of the condition's quitableArenaType
/// as free, calling isFreeWithType and returning its result unchanged.
/// </summary>
public class TutorialEquitableArenaFreeDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.EQUITABLE_FREE;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionEquitableArenaFree _condEquitableArenaFree = (_condition as WCGTutorialConditionEquitableArenaFree);
        return WCGSingleton<WCGEquitableArenaMgr>.instance.isFreeWithType(_condEquitableArenaFree.quitableArenaType);
    }
}
