/// <summary>
/// Randomly strips one buff of a configured buff type from the effect target. It then records what
/// was removed as AI values on another actor chosen from caster and target: the buff id, the stack
/// count and the time.
/// </summary>
public class PickBuffDealer : EffectDealer
{
    public PickBuffDealer()
        : base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.PICK_BUF;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectPickBuf t = _effectInfo as WCGEffectPickBuf;
        if(effectTarget == null)
        {
            return;
        }
        //变量赋值的对象
		WCGActorLogic tarActor = WCGBattleCommon.GetTarget(_caster, _target, t.aivTargetType);

        if (tarActor == null)
        {
            return;
        }


        // These start at 0 and keep that value if the removal call leaves them unchanged, in which
        // case the AI values record zeros.
        int bufid = 0;
        int buffstack = 0;
        int bufftime = 0;

        effectTarget.BuffMgr.RndRmvBuffByBuff(_caster, t.buffType, _deep, _timeline, ref bufid, ref buffstack, ref bufftime);


        // Each of the three configured indexes receives one result, so later AI logic can read
        // what was picked.
        tarActor.aiValueMgr.setAIValue(t.buffId_idx, bufid);
        tarActor.aiValueMgr.setAIValue(t.buffStack_idx, buffstack);
        tarActor.aiValueMgr.setAIValue(t.buffTime_idx, bufftime);
    }
}
