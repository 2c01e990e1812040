/*
 * Shows a single notice to the local player built from the configured NoticeInfo and Content. It
 * only appears when the effect target's team stands in the configured relation to the local
 * SelfTeam; otherwise nothing happens. The display goes to WCGShowSingleNoticeMonoTask rather than
 * the add-notice task.
 */
using UnityEngine;

/// <summary>
/// 显示通知
/// </summary>
public class ShowSingleNoticeDealer : EffectDealer
{
    public ShowSingleNoticeDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SHOW_SINGLE_NOTICE;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectShowSingleNotice showNotice = _effectInfo as WCGEffectShowSingleNotice;

        if (!WCGBattleCommon.IsRelationship(effectTarget.BelongTeam.BattleMgr.SelfTeam, effectTarget.BelongTeam, showNotice.RelationType))
        {
            return;
        }

        WCGShowSingleNoticeMonoTask.dealAction(showNotice.NoticeInfo, showNotice.Content);
    }
}
