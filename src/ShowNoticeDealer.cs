/*
 * Shows a notice to the local player built from the configured NoticeInfo and Content. It only
 * appears when the effect target's team stands in the configured relation to the local SelfTeam;
 * otherwise nothing happens. The display is handed to WCGShowAddNoticeMonoTask, and the caster,
 * target and variables are unused.
 */
using UnityEngine;

/// <summary>
/// 显示通知
/// </summary>
public class ShowNoticeDealer : EffectDealer
{
    public ShowNoticeDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SHOW_NOTICE;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectShowNotice showNotice = _effectInfo as WCGEffectShowNotice;

        if (!WCGBattleCommon.IsRelationship(effectTarget.BelongTeam.BattleMgr.SelfTeam, effectTarget.BelongTeam, showNotice.RelationType))
        {
            return;
        }

        WCGShowAddNoticeMonoTask.dealAction(showNotice.NoticeInfo, showNotice.Content);
    }
}
