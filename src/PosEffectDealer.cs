/// <summary>
/// Bridges an actor effect to a position effect. It picks an actor from caster and target and hands
/// that actor's center position to the position effect manager.
/// </summary>
public class PosEffectDealer : EffectDealer
{
    public PosEffectDealer():base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.POS_EFF;
        }
    }

    public override void DealEffect(
		WCGBattleMgr _battleMgr,
		WCGActorLogic _caster,
		WCGActorLogic _target,
		WCGActorLogic _effectTarget,
		_AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectPosEff t= _effectInfo as WCGEffectPosEff;

		WCGActorLogic tarActor = WCGBattleCommon.GetTarget(_caster, _target, t.posTargetType);

        // No resolved actor means there is no position, so nothing is dealt.
        if(tarActor == null)
        {
            return;
        }

        // The current effect target becomes the caster of the position effect. The statistics
        // flag, variable info and depth pass through unchanged.
        WCGSingleton<WCGPosEffectDealerMgr>.instance.DealPosEffect(_battleMgr,_effectTarget, tarActor.CenterPos, t.posEffect, _statistics, _variableInfo, _deep, _timeline);
	}

}
