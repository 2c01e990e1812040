/// <summary>
/// Decides whether any activity in the condition's id list can currently be joined. Ids are tried
/// in order and the first joinable activity returns true. Ids the activity manager does not know
/// are skipped, so an empty or entirely unknown list gives false.
/// </summary>
public class TutorialActivityCanJoinDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.ACTIVITY_CAN_JOIN;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionActivityCanJoin _conditionCanJoin = (_condition as WCGTutorialConditionActivityCanJoin);


        WCGActivityInfo _actInfo = null;
        for (int i = 0; i < _conditionCanJoin.activityIdList.Count; i++)
        {
            _actInfo = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_conditionCanJoin.activityIdList[i]);
            if (_actInfo == null)
            {
                continue;
            }
            if (_actInfo.isCanJoin())
            {
                return true;
            }
        }
        return false;
    }
}
