/// <summary>
/// 创造效果享受效果
/// </summary>
public class DealEffDealer : EffectDealer
{
    public DealEffDealer()
        : base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.DEAL_EFF;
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
        WCGEffectDealEffect w = _effectInfo as WCGEffectDealEffect;

        // The nested effect's receiver is chosen from the caster and the original target by the
        // configured target type. If no receiver resolves, nothing happens.
        WCGActorLogic tarActor = WCGBattleCommon.GetTarget(_caster, _target, w.targetType);

        if (tarActor == null)
        {
            return;
        }
        // The nested effect goes back through the effect dealer manager with the current effect
        // target as its caster and the chosen actor as its target. Variable info is passed as null
        // and the depth is passed on unchanged.
        WCGSingleton<WCGEffectDealerMgr>.instance.DealEffect(_effectTarget,tarActor, w.effectInfo, _crit, _dodge, _statistics, null, _deep, _timeline);
	}
}
