/// <summary>
/// Passes only when the condition's activity exists, has a current step, and that step's state is
/// exactly REACH. Any other step state gives false, as does a missing activity or a missing current
/// step.
/// </summary>
public class TutorialCanGetActRewDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_CAN_GET_ACT_REW;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {

        WCGTutorialConditionCanGetActRew _condition_can_get_actrew = (_condition as WCGTutorialConditionCanGetActRew);

        WCGActivityInfo _actInfo = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_condition_can_get_actrew.ActiviteID);

        if (_actInfo == null || _actInfo.curStepInfo == null)
        {
            return false;
        }

        return _actInfo.curStepInfo.state == EWCGActivityState.REACH;
    }

}
