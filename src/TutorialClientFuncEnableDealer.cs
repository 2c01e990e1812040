/// <summary>
/// Passes when the game-function configuration manager reports the condition's funcId as enabled.
/// The answer comes straight from WCGPHPGameFunctionConfigMgr.isEnable with no extra checks.
/// </summary>
public class TutorialClientFuncEnableDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_FUNC_ENABLE;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionFuncEnable _conditionFuncEnable = (_condition as WCGTutorialConditionFuncEnable);

        return WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(_conditionFuncEnable.funcId);
    }
}
