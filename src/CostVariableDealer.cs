/// <summary>
/// Returns the production cost, for one resource type, of the unit resolved from caster and target,
/// read from that unit's level data.
/// </summary>
public class CostVariableDealer : VariableDealer
{
    public CostVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.COST;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableCost var = (WCGVariableCost)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        if (ta == null) return 0;
        WCGActorCost tmpCostRow = null;
        // This is a linear scan in which the first row whose resource type matches wins; for
        // example, rows (gold, 50) and (wood, 20) with ResourceType wood return 20.
        for (int i = 0; i < ta.ActorLevel.produce_cost.Count; i++)
        {
            tmpCostRow = ta.ActorLevel.produce_cost[i];
            if (tmpCostRow.cost_resource_type == var.ResourceType)
            {
                return tmpCostRow.produce_cost;
            }
        }
        // An empty list, or no matching resource type, gives 0.
        return 0;
    }
}
