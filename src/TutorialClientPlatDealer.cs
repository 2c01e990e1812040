/// <summary>
/// Reads the client platform from the game singleton's main camera and lets the condition's own
/// isPlatEnable decide whether that platform is accepted.
/// </summary>
public class TutorialClientPlatDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_PLAT;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionClientPlat _cClientPlance = (_condition as WCGTutorialConditionClientPlat);

        return _cClientPlance.isPlatEnable(WCGSingleton<WCGGame>.instance.mainCamera.clientPlat);
    }

}
