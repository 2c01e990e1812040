/// <summary>
/// Returns one property of a team chosen by its configured group id, which is not necessarily the
/// caster's own team.
/// </summary>
public class SpecialGroupPropertyVariableDealer : VariableDealer {
    public SpecialGroupPropertyVariableDealer()
      : base() {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType {
        get {
            return EWCGVariableType.SPE_GROUP_PRO;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGVariableSpecialGroupPro var = (WCGVariableSpecialGroupPro)_obj;
        // The caster serves only to reach the battle manager, and an unknown groupId gives 0.
        WCGBattleTeam ta = _caster.BelongTeam.BattleMgr.GetTeam(var.groupId);
        if (ta == null) return 0;
        return ta.GetProperty(var.propertyType);
    }
}
