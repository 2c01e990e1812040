/// <summary>
/// Requires every known activity in the condition's done-id list to report itself done, and the
/// first known but unfinished activity returns false. Ids the activity manager does not know are
/// skipped rather than failing the check, so an empty list or a list of only unknown ids gives
/// true.
/// </summary>
public class TutorialActivityDoneDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.ACTIVITY_DONE_ID_LIST;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionDoneActivityIDList _conditionDoneActIdList = (_condition as WCGTutorialConditionDoneActivityIDList);


        WCGActivityInfo _actInfo = null;
        for (int i = 0; i < _conditionDoneActIdList.doneActivityIdList.Count; i++)
        {
            _actInfo = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_conditionDoneActIdList.doneActivityIdList[i]);
            if (_actInfo == null)
            {
                continue;
            }
            if (! _actInfo.isActivityDone())
            {
                return false;
            }
        }
        return true;
    }
}
