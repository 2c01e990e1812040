/// <summary>
/// ChgActorEffectDeal
/// 
/// 功能：替换角色 - 一般替换角色
/// </summary>
public class ChgActorEffectDeal : EffectDealer
{
    public ChgActorEffectDeal()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.CHG_ACTOR; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectChgActor effectInfo = _effectInfo as WCGEffectChgActor;

        // The target's team maps UnitType and ActorID to the actor id to change into. A result of
        // 0 means there is nothing to change into, and the method stops before the old actor is
        // touched.
        long toID = effectTarget.BelongTeam.getActorId(effectInfo.UnitType, effectInfo.ActorID);
        if (toID == 0)
        {
            return;
        }

        int _level = effectInfo.Level + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.LevelVariable, _variableInfo, _timeline);
        // The old actor is put into DisableState first. The replacement is then created at its
        // CenterPos, on the same team, with the computed level and the old actor's AI opState.
        effectTarget.StateMechine.ResetToState(_caster, new DisableState(effectTarget, _timeline));

        // The skin id is 0 when the team has no Player; otherwise the Player supplies the skin for
        // the new actor id.
        WCGActorLogic newActor = effectTarget.BelongTeam.BattleMgr.RealCreateActor(effectTarget.CenterPos, effectTarget.BelongTeam, toID, _level, null,
            effectTarget.AI.opState, _deep, _timeline,(effectTarget.BelongTeam.Player == null ? 0 : effectTarget.BelongTeam.Player.getActorSkinID(toID)));


        // HP and SP carry over as proportions scaled by WCG_P_W, read from the old actor after it
        // was disabled. For example, an HpPer of half of WCG_P_W and a new MaxHP of 800 give 400
        // HP.
        long chgHp = effectTarget.valueMgr.HpPer * newActor.valueMgr.MaxHP / WCGResRatioInfo.WCG_P_W;
        newActor.SetHP(newActor, chgHp, _deep, _timeline);
        long chgSp = effectTarget.valueMgr.SpPer * newActor.valueMgr.MaxSP / WCGResRatioInfo.WCG_P_W;
        newActor.SetSP(newActor, chgSp, _timeline);
    }

    
}
