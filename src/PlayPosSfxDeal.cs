/// <summary>
/// PlayPosSfxDeal
/// 
/// 功能：播放位置特效
/// </summary>
public class PlayPosSfxDeal : EffectDealer
{
    public PlayPosSfxDeal()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.PLAY_POS_SFX; }
    }


    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectPlayPosSfx effectInfo = _effectInfo as WCGEffectPlayPosSfx;


        // Nothing plays without a caster, its RelationTeam and that team's GroupObj, or without a
        // target.
        if (_caster == null || _caster.RelationTeam == null || _caster.RelationTeam.GroupObj == null || effectTarget == null)
        {
            return;
        }

        // The caster's team is compared with the local battle's SelfTeam using
        // WCG_C_RELATION_SELF_ALLY_FRIEND. A match plays SfxID; otherwise EnemySfxID plays. Both
        // ids first go through the caster's skin replacement.
        if (WCGBattleCommon.IsRelationship(_caster.RelationTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_SELF_ALLY_FRIEND))
        {
            WCGPlayTimerSfxMonoTask.dealAction(effectTarget.ViewPos,
                _caster.getReplaceSfxIDForSkin(effectInfo.SfxID), _caster.RelationTeam);
        }
        else
        {
            // The non-matching branch passes null in place of the caster's team.
            WCGPlayTimerSfxMonoTask.dealAction(effectTarget.ViewPos,
                _caster.getReplaceSfxIDForSkin(effectInfo.EnemySfxID), null);
        }
    }

   
}
