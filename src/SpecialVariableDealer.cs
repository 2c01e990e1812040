/// <summary>
/// Computes values that are derived rather than stored: either the distance between caster and
/// target, or elapsed battle time in whole units.
/// </summary>
public class SpecialVariableDealer : VariableDealer {
    public SpecialVariableDealer() : base() {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType {
        get {
            return EWCGVariableType.SPECIAL;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGVariableSpecial var = (WCGVariableSpecial)_obj;
        if (var.SpecialVariableType == EWCGSpecialVariableType.DISTANCE) {
            // For DISTANCE, both _caster and _target must be non-null, since no target resolution
            // is done.
            return DLMapPos.Distance(_caster.CenterPos, _target.CenterPos).v;
        } else if (var.SpecialVariableType == EWCGSpecialVariableType.TIME) {
            // Integer division by 1000 truncates the processed logic time, so a processed value of
            // 2500 returns 2.
            return _caster.BelongTeam.BattleMgr.calculateProcessTime(_caster.BelongTeam.BattleMgr._logicTimeMS) / 1000;
        }
        // Any other special variable type gives 0.
        return 0;
    }
}
