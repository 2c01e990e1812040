/// <summary>
/// Position effect that fires a list of effects at the target point. The point is wrapped as a
/// position target, and the list is dealt directly with the caster.
/// </summary>
public class PosEffectDoTriggerDealer : WCGPosEffectDealer
{
    public PosEffectDoTriggerDealer():
        base()
    {

    }

    public override EWCGPosEffectType effectType
    {
        get
        {
            return EWCGPosEffectType.TRIGGER_EFFECT;
        }
    }

    public override void DealPosEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, DLMapPos _targetPos, _AWCGPosEffectInfo _effectInfo, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGPosEffectDoTrigger t = _effectInfo as WCGPosEffectDoTrigger;
        if (t == null)
        {
            return;
        }

		// Variable info and the statistics flag are not passed on. Only the caster, the wrapped
		// point, the list, the depth and the timeline are.
		EffectCommand.directDealEffectList(_caster, new WCGAITarInfoPos(_targetPos), t.trigger_effect_list, _deep, _timeline);
	}
}
