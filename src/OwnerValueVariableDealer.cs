/// <summary>
/// Evaluates a nested variable from the point of view of a unit's owner: it resolves a unit, then
/// calculates the inner variable with that unit as caster and its Owner as target.
/// </summary>
public class OwnerValueVariableDealer : VariableDealer
{
    public OwnerValueVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.OWNER_V;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableOwnerValue var = (WCGVariableOwnerValue)_obj;
        WCGActorLogic owner = WCGBattleCommon.GetTarget(_caster, _target, var.ownerTargetType);
        // Both the resolved unit and its Owner are required; if either is missing, the result is
        // 0.
        if (owner == null || owner.Owner == null) return 0;
        // The outer variable info and timeline are passed through unchanged, and the nested
        // variable may itself be another owner lookup.
        return WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(owner, owner.Owner, var.variableInfo, _variableInfo, _timeline);
    }
}
