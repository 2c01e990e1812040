/*
 * Grants an extra race skill to the whole team of the effect target. The configured skill id is
 * first added to the team's skill manager, and then the team's battle task manager is told about
 * it at the current timeline.
 */
using UnityEngine;

/// <summary>
/// 增加种族被动技能
/// </summary>
public class AddRaceSkillDealer : EffectDealer
{
    public AddRaceSkillDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.ADD_RACE_SKILL;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectAddRaceSkill effect = _effectInfo as WCGEffectAddRaceSkill;
        effectTarget.BelongTeam.SkillMgr.AddExtRaceSkill(effect.RaceSkillId);
        effectTarget.BelongTeam.BattleTaskMgr.onGetTeamSkill(effect.RaceSkillId, _timeline);
    }
}
