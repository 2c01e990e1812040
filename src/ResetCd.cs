/*
 * Clears the cooldown of one cooldown group, named by CdGroupID in the effect config, on the
 * effect target's own skill manager. The caster, the variables and the timeline are not used.
 */
using UnityEngine;

/// <summary>
/// 重置cd
/// </summary>
public class ResetCd : EffectDealer
{
    public ResetCd() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.RESET_CD;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectResetSkill effect = _effectInfo as WCGEffectResetSkill;
        effectTarget.SkillMgr.removeCD(effect.CdGroupID);
    }
}
