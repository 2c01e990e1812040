/// <summary>
/// Reads one resource value from the camp whose id is configured, found through the caster's battle
/// manager.
/// </summary>
public class SpecialCampResourceVariableDealer : VariableDealer
{
    public SpecialCampResourceVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.CAMP_RES;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableCampRes var = (WCGVariableCampRes)_obj;
        // Caster and target do not pick the camp; only var.campId does.
        WCGBattleCampInfo campInfo = _caster.BelongTeam.BattleMgr.getCampById(var.campId);
        // An unknown camp id gives 0.
        if (campInfo == null) return 0;
        return campInfo.ResourceMgr.GetValue(var.valueType);
    }
}
