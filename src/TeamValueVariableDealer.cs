/*
 * Returns one team value, chosen by value type, of the team that the unit resolved from caster and
 * target belongs to.
 */
using System;

public class TeamValueVariableDealer : VariableDealer {
    public TeamValueVariableDealer()
      : base() {
    }
    public override EWCGVariableType VariableType {
        get {
            return EWCGVariableType.TEAM_VALUE;
        }
    }

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGVariableTeamValue var = (WCGVariableTeamValue)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        // A missing target gives 0 before its team is touched.
        if (ta == null) return 0;
        return ta.BelongTeam.GetValue(var.ValueType);
    }
}
