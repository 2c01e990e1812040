/// <summary>
/// Returns how many stacks of one specific buff the resolved unit carries.
/// </summary>
public class BuffLayerVariableDealer : VariableDealer
{
    public BuffLayerVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.BUF_STACK;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableBuffStack var = (WCGVariableBuffStack)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        // A missing target counts as 0 stacks, the same as a unit without the buff.
        if (ta == null) return 0;
        // The buff is matched by its configured BuffID, not by buff group.
        return ta.GetBuffLayer(var.BuffID);
    }
}
