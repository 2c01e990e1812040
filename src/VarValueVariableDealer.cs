/// <summary>
/// Reads a value from the variable info passed in by the caller; caster and target play no part.
/// </summary>
public class VarValueVariableDealer : VariableDealer {
    public VarValueVariableDealer()
      : base() {
    }
    public override EWCGVariableType VariableType {
        get {
            return EWCGVariableType.VAR_VALUE;
        }
    }

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline) {
        // This check runs before the cast, so null info gives 0 for any _obj.
        if (_variableInfo == null) return 0;
        WCGVariableVarValue var = (WCGVariableVarValue)_obj;
        return _variableInfo.getValue(var.vType);
    }
}
