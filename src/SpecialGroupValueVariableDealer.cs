/// <summary>
/// Returns one team value, chosen by value type, from the team whose group id is configured rather
/// than from the caster's team.
/// </summary>
public class SpecialGroupValueVariableDealer : VariableDealer
{
    public SpecialGroupValueVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.SPE_GROUP_VALUE;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableSpecialGroupValue var = (WCGVariableSpecialGroupValue)_obj;
        // The lookup goes through the caster's battle manager, and an unknown groupId gives 0.
        WCGBattleTeam ta = _caster.BelongTeam.BattleMgr.GetTeam(var.groupId);
        if (ta == null) return 0;
        return ta.GetValue(var.valueType);
    }
}
