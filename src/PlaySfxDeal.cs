/// <summary>
/// PlaySfxDeal
/// 
/// 功能：播放特效
/// </summary>
public class PlaySfxDeal : EffectDealer
{
    public PlaySfxDeal()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.PLAY_SFX; }
    }


    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectPlaySfx effectInfo = _effectInfo as WCGEffectPlaySfx;


        // Nothing plays without a caster, its RelationTeam and that team's GroupObj, or without a
        // target.
        if (_caster == null || _caster.RelationTeam == null || _caster.RelationTeam.GroupObj == null || effectTarget == null)
        {
            return;
        }

        // The caster's team is compared with the local SelfTeam using
        // WCG_C_RELATION_SELF_ALLY_FRIEND to choose between SfxID and EnemySfxID. Both are first
        // replaced by the caster's skin variant.
        if (WCGBattleCommon.IsRelationship(_caster.RelationTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_SELF_ALLY_FRIEND))
        {
            // Unlike PlayPosSfxDeal, the effect is tied to the caster and target actors rather
            // than to the target's ViewPos.
            WCGPlayActorSfxMonoTask.dealAction(_caster, effectTarget, 
                _caster.getReplaceSfxIDForSkin(effectInfo.SfxID));
        }
        else
        {
            WCGPlayActorSfxMonoTask.dealAction(_caster, effectTarget,
                _caster.getReplaceSfxIDForSkin(effectInfo.EnemySfxID));
        }
    }
}
