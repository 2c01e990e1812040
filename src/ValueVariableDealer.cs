/*
 * Returns one value, chosen by value type, held on the unit resolved from caster and target.
 */
using System;
public class ValueVariableDealer : VariableDealer
{
    public ValueVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.VALUE;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableValue var = (WCGVariableValue)_obj;
        // The configured target type decides whether the caster, the target or some other unit is
        // read.
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        // A missing target yields 0.
        if (ta == null) return 0;
        return ta.GetValue(var.ValueType);
    }
}
