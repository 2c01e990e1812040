/// <summary>
/// Chooses one player counter by PVRngType and passes when that counter lies in the condition's
/// Range. DAILY_T_C reads the task manager's taskCount, DAILY_T_RESET_T the TASK_SWITCH_NUM player
/// parameter, SUMMON_C the current summon stone count, ACHIEVE_P the total achievement points, and
/// SUMMON_ALL_T the summon manager's getAllStoneOpenTime. Any other type gives false without
/// reading a counter.
/// </summary>
public class TutorialPVRngDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.P_V_RNG;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionPVRng _conditionPVRng = (_condition as WCGTutorialConditionPVRng);

        if (_conditionPVRng.PVRngType == EWCGTutorialConPVRngType.DAILY_T_C)
        {
            return _conditionPVRng.Range.inRange(WCGSingleton<WCGTaskMgr>.instance.taskCount);
        }
        else if (_conditionPVRng.PVRngType == EWCGTutorialConPVRngType.DAILY_T_RESET_T)
        {
            return _conditionPVRng.Range.inRange(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TASK_SWITCH_NUM]);
        }
        else if (_conditionPVRng.PVRngType == EWCGTutorialConPVRngType.SUMMON_C)
        {
           return _conditionPVRng.Range.inRange(WCGSingleton<SummonStoneMgr>.instance.StoneCount());
        }
        else if (_conditionPVRng.PVRngType == EWCGTutorialConPVRngType.ACHIEVE_P)
        {
            return _conditionPVRng.Range.inRange(WCGSingleton<WCGAchieveMgr>.instance.getAllAchievePoint());
        }
        else if (_conditionPVRng.PVRngType == EWCGTutorialConPVRngType.SUMMON_ALL_T)
        {
            return _conditionPVRng.Range.inRange(WCGSingleton<SummonStoneMgr>.instance.getAllStoneOpenTime());
        }

        return false;
    }
}
