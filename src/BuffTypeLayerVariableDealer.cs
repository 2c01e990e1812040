public class BuffTypeLayerVariableDealer : VariableDealer
{
    public BuffTypeLayerVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.BUF_TYPE_STACK;
        }
    }

    #endregion

    /// <summary>
    /// Returns the stack count of one buff group on the resolved unit; a missing target counts as
    /// 0 stacks.
    /// </summary>
    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableBuffTypeStack var = (WCGVariableBuffTypeStack)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        if (ta == null) return 0;
        return ta.GetBuffGroupStacks(var.BuffTypeId);
    }
}
