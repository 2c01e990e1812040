/// <summary>
/// Reads a per-unit AI value that is kept on the unit's team rather than on the unit, keyed by the
/// resolved unit's actor id and a configured index.
/// </summary>
public class ActorValueVariableDealer : VariableDealer
{
    public ActorValueVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.ACTOR_VALUE;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableActorValue var = (WCGVariableActorValue)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        if (ta == null) return 0;
        // The key is the unit's ActorRef id, not the unit instance, so two units of one team with
        // the same ActorRef id read the same slot.
        return ta.BelongTeam.teamAiValueMgr.getAIValue(ta.ActorRef.id, var.index);
    }
}
