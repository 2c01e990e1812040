/// <summary>
/// Passes when the activity manager's isInActivity lookup for the condition's activityId returns
/// any non-null object, and gives false when that lookup returns null.
/// </summary>
public class TutorialInActivityDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_IN_ACT;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionInActivity _inActivity = (_condition as WCGTutorialConditionInActivity);

        return null != WCGSingleton<WCGActivityMgr>.instance.isInActivity(_inActivity.activityId);
    }
}
