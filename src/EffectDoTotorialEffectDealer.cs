/// <summary>
/// Runs a configured list of tutorial effects through the tutorial effect manager when this effect
/// fires. None of the battle actors are used.
/// </summary>
public class EffectDoTotorialEffectDealer : EffectDealer
{
    public EffectDoTotorialEffectDealer():base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.DO_TUTORIAL;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectDoTutorialEffect t = _effectInfo as WCGEffectDoTutorialEffect;

        // The second argument is passed as null, so only the list and the timeline come from this
        // call.
        WCGTutorialEffectDealMgr.instance.dealTutorialEffect(t.tutorialEffectList,null,_timeline);
    }
}
