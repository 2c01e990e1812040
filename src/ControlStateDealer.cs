/// <summary>
/// Reports whether the actor is held by one of the configured control states. The current state
/// must be CONTROL and must also be a ControlState object, and only then is that state asked to
/// match ControlStates. Any missing link gives false, including a null actor, a condition of
/// another type or an absent state machine.
/// </summary>
public class ControlStateDealer : SingleCondtionDealer {
    public ControlStateDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.CTL_STAT;
        }
    }
        
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        if (_actor == null) {
            return false;
        }
        WCGConditionControlState condition = _condition as WCGConditionControlState;        
        if (condition == null || _actor == null || _actor.StateMechine == null || _actor.StateMechine._m_sCurState == null || _actor.StateMechine._m_sCurState.State != EWCGActorState.CONTROL) {
            return false;
        }
        ControlState state = _actor.StateMechine._m_sCurState as ControlState;
        if (state == null) {
            return false;
        }
        return state.isControl(condition.ControlStates);
    }
}
