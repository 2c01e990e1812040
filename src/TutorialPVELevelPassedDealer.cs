/// <summary>
/// Passes when the PVE info manager reports the condition's levelId as passed. It returns
/// isPVELevelPass unchanged, with no lookup or range test of its own.
/// </summary>
public class TutorialPVELevelPassedDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_PVE_LEVEL_PASSED;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionPVELevelPassed _cPVELevelPassed = (_condition as WCGTutorialConditionPVELevelPassed);

        return WCGSingleton<WCGPVEInfoMgr>.instance.isPVELevelPass(_cPVELevelPassed.levelId);
    }

}
