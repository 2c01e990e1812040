/// <summary>
/// Removes the effect target from battle. When configured, it also records the removal as a death
/// in the data analysis of both teams.
/// </summary>
public class RemoveActorDealer : EffectDealer
{
    public RemoveActorDealer()
    :base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.REMOVE_ACTOR;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectRemoveActor t = _effectInfo as WCGEffectRemoveActor;

        // A missing target or a target with no team is left untouched.
        if(effectTarget == null || effectTarget.BelongTeam == null)
        {
            return;
        }

        effectTarget.Remove(_timeline);

        //额外需求 部分移除删除数据统计
        if (t.ShouleCaclu)
        {
            // The caster's team and the target's team each record it, both passing the caster and
            // then the target.
            _caster.BelongTeam.DataAnalysisMgr.onActorDie(_caster, effectTarget, _timeline);
            effectTarget.BelongTeam.DataAnalysisMgr.onActorDie(_caster, effectTarget, _timeline);
        }
		
	}
}
