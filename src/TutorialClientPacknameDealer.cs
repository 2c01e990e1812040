/// <summary>
/// Passes when the condition's packName equals the SDK's package name under an ordinal,
/// case-insensitive comparison, so names that differ only in letter case still match.
/// </summary>
public class TutorialClientPacknameDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_P_NAME;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionPackName _cPackName = (_condition as WCGTutorialConditionPackName);

        return _cPackName.packName.Equals(WCGSingleton<WCGSDKDataMgr>.instance.packageName, System.StringComparison.OrdinalIgnoreCase);
    }
}
