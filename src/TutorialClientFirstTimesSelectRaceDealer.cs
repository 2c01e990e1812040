/// <summary>
/// Passes when the condition's raceId equals the player's ORIGINAL_SELECT_RACE parameter, read from
/// the player manager's playerInfo at the moment the condition is evaluated.
/// </summary>
public class TutorialClientFirstTimesSelectRaceDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_SELECT_RACE;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionFirstTimesSelectRace _conditionSelectRace = (_condition as WCGTutorialConditionFirstTimesSelectRace);

        return _conditionSelectRace.raceId == WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ORIGINAL_SELECT_RACE];
    }
}
