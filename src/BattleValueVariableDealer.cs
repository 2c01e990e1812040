/// <summary>
/// Reads a battle-wide value by configured index from the battle manager reached through the
/// caster's team.
/// </summary>
public class BattleValueVariableDealer : VariableDealer
{
    public BattleValueVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.BATTLE_VALUE;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableBattleValue var = (WCGVariableBattleValue)_obj;
        // No target is resolved here, so _caster and its team must be non-null; the target never
        // affects the result.
        return _caster.BelongTeam.BattleMgr.valueMgr.getAIValue(var.index);
    }
}
