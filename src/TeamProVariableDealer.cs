/// <summary>
/// Returns one property, chosen by property type, of the team that the resolved unit belongs to.
/// </summary>
public class TeamProVariableDealer : VariableDealer {
    public TeamProVariableDealer()
      : base() {
    }
    public override EWCGVariableType VariableType {
        get {
            return EWCGVariableType.TEAM_PRO;
        }
    }

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGVariableTeamPro var = (WCGVariableTeamPro)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        if (ta == null) return 0;
        // The property is read from the unit's BelongTeam, so every unit on one team gives the
        // same result.
        return ta.BelongTeam.GetProperty(var.PropertyType);
    }
}
