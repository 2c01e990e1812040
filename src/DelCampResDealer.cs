/// <summary>
/// Removes camp resources from the effect target's team, mirroring the add-resource effect. The
/// configured count plus a variable amount is passed to the camp resource manager's removal call,
/// together with the timeline.
/// </summary>
public class DelCampResDealer : EffectDealer
{
    public DelCampResDealer()
        :base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.DEL_CAMP_RES;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectDelCampRes t = _effectInfo as WCGEffectDelCampRes;

        // Any null in the chain from the target to the resource manager skips the removal.
        if(effectTarget == null || effectTarget.BelongTeam == null ||effectTarget.BelongTeam.campInfo == null || effectTarget.BelongTeam.campInfo.ResourceMgr == null)
        {
            return;
        }
        // The variable part is truncated to int before it is added to Count.
        effectTarget.BelongTeam.campInfo.ResourceMgr.RemoveResources(t.ResType, t.Count + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, t.ExVariable, _variableInfo, _timeline),_timeline);
	}
}
