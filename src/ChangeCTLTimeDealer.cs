/// <summary>
/// Lengthens or shortens an active control state on the effect target. When the target's current
/// state is CONTROL, it shifts that state's end time for one control type by a configured amount
/// plus a variable.
/// </summary>
public class ChangeCTLTimeDealer : EffectDealer
{
    public ChangeCTLTimeDealer()
        :base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.CHG_CTL_T;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectChgCtlTime t = _effectInfo as WCGEffectChgCtlTime;

        // Only a target that is currently in the CONTROL state is changed. A different effect info
        // type or any missing state reference makes this a no-op.
        if(t == null
            || effectTarget == null
            || effectTarget.StateMechine == null
            || effectTarget.StateMechine._m_sCurState == null
            || effectTarget.StateMechine._m_sCurState.State != EWCGActorState.CONTROL)
        {
            return;
        }

        

        // The state tag alone does not prove the object is a ControlState, so the cast is also
        // checked.
        ControlState cs = effectTarget.StateMechine._m_sCurState as ControlState;
        if(cs == null)
        {
            return;
        }

        cs.addStateEndTime(t.CTLType, t.ChgTime + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, t.ExTimeVariable, _variableInfo,_timeline));

	}
}
