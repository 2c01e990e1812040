/// <summary>
/// Grants camp resources to the effect target's team. The configured count plus a variable bonus
/// goes to the team camp's resource manager, stamped with the timeline.
/// </summary>
public class AddCampResDealer : EffectDealer
{
    public AddCampResDealer()
    :base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.ADD_CAMP_RES;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectAddCampRes t = _effectInfo as WCGEffectAddCampRes;

        // If any link from the target to the resource manager is missing, the effect ends silently
        // and nothing is added.
        if(effectTarget == null || effectTarget.BelongTeam == null ||effectTarget.BelongTeam.campInfo == null || effectTarget.BelongTeam.campInfo.ResourceMgr == null)
        {
            return;
        }

        // The variable result is cast to int, so any fraction is dropped before it is added to
        // Count.
        effectTarget.BelongTeam.campInfo.ResourceMgr.AddResources(t.ResType, t.Count + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, t.ExVariable, _variableInfo, _timeline),_timeline);
	}
}
