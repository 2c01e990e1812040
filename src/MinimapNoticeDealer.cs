/*
 * Shows a minimap notice at the effect target's rendered position. It only appears when the
 * target's team stands in the configured relation to the local SelfTeam and the target has a view
 * object. The notice type and ActorView.RealPos are handed to the minimap notice task.
 */
using UnityEngine;

/// <summary>
/// 小地图指示处理器
/// </summary>
public class MinimapNoticeDealer : EffectDealer
{
    public MinimapNoticeDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SHOW_MINIMAP_NOTICE;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectMiniMapNotice effectMiniMapNotice = _effectInfo as WCGEffectMiniMapNotice;

        if (!WCGBattleCommon.IsRelationship(effectTarget.BelongTeam.BattleMgr.SelfTeam, effectTarget.BelongTeam, effectMiniMapNotice.RelationType))
        {
            return;
        }

        // An actor with no ActorView has no RealPos to read, so it produces no notice.
        if (effectTarget.ActorView == null)
        {
            return;
        }

        WCGStageShowMiniMapNoticeMonoTask.dealAction(effectTarget.ActorView.RealPos, effectMiniMapNotice.miniMapNoticeType);
    }
}
