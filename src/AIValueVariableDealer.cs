/// <summary>
/// Reads one AI value stored on a single unit: the unit is resolved from caster and target by the
/// configured target type, then the configured index is looked up on it.
/// </summary>
public class AIValueVariableDealer : VariableDealer {
    public AIValueVariableDealer()
      : base() {
    }
    public override EWCGVariableType VariableType {
        get {
            return EWCGVariableType.AI_VALUE;
        }
    }

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGVariableAIValue var = (WCGVariableAIValue)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        // If no unit is resolved, the result is 0 rather than an error.
        if (ta == null) return 0;
        return ta.aiValueMgr.getAIValue(var.index);
    }
}
