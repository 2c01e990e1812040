/// <summary>
/// Returns one property, chosen by the configured property type, of the unit resolved from caster
/// and target.
/// </summary>
public class ProVariableDealer : VariableDealer {
    public ProVariableDealer()
      : base() {
    }
    #region Property Declarations

    public override EWCGVariableType VariableType {
        get {
            return EWCGVariableType.PRO;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGVariablePro var = (WCGVariablePro)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        // A missing target yields 0, so a formula using it cannot tell this apart from a real
        // zero.
        if (ta == null) return 0;
        return ta.GetProperty(var.PropertyType);
    }
}
