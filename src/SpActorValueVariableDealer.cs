/// <summary>
/// Reads a team-held AI value for a configured actor id; the resolved unit only decides which
/// team's store is read.
/// </summary>
public class SpActorValueVariableDealer : VariableDealer
{
    public SpActorValueVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.SP_ACTOR_VALUE;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableSpActorValue var = (WCGVariableSpActorValue)_obj;
        WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
        if (ta == null) return 0;
        // Unlike the actor-value lookup, the actor id comes from config (var.actorId), not from
        // the resolved unit itself.
        return ta.BelongTeam.teamAiValueMgr.getAIValue(var.actorId, var.index);
    }
}
