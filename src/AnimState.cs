/*
 * Represents one actor animation, picked by an action type and a direction, as a state of the fsm
 * machine. The constructor registers the animation with the model, and entering the state plays
 * it. CheckConditions asks the machine's checkCurState delegate which state should be current,
 * then exits and enters to reach it.
 */
using UnityEngine;

using fsm;
using GarvaFen;

public class AnimState : State {

    // 动画状态集内唯一id，避免由动画类型id和饭想id进行计算出来。
    private long stateId;

    // 动画提供者（执行者）。
    private WCGActorModel model;

    // 动画类型
    private EWCGActorState animType;
    // 动画方向
    private EWCGAnimDirection animDirection;

    public AnimState(EWCGActorState _type, EWCGAnimDirection _direction, WCGActorModel _model, State _parent = null, bool _isLoop = true) : base(string.Empty, _parent) {
        // The id comes from ALCommon.mergeInt of the type and direction values. The same id is
        // passed to both initAnim and playAnim for this state.
        stateId = ALCommon.mergeInt((int)_type, (int)_direction);

        animType = _type;
        animDirection = _direction;

        model = _model;
        model.initAnim(stateId, animType, animDirection, _isLoop);

        onEnter += Play;
    }

    public EWCGActorState AnimType {
        get { return animType; }
    }

    public EWCGAnimDirection AnimDirection {
        get { return animDirection; }
    }

    public override void CheckConditions() {
        if (machine.checkCurState == null) {
            base.CheckConditions();

            return;
        }

        AnimState _curState = machine.checkCurState(this) as AnimState;

        bool _isForceDealAni = false;
        if (null != machine.forceDealAni) {
            _isForceDealAni = machine.forceDealAni();
        }
        // A null answer means no switch. The current state leaves and re-enters itself only when
        // forceDealAni returned true.
        if(_curState == null || (!_isForceDealAni && _curState == this)) {
            return;
        }

        machine.ExitStates(_curState, this);
        machine.EnterStates(_curState, this);
    }

    public void Play(State _toExit) {
        if(model == null) {
            return;
        }

        // The outgoing state's direction is passed when it was an AnimState, otherwise NONE, so
        // the model gets both the from and the to direction.
        if (_toExit as AnimState != null) {
            model.playAnim(stateId, animType, ((AnimState)_toExit).animDirection, animDirection);
        } else {
            model.playAnim(stateId, animType, EWCGAnimDirection.NONE, animDirection);
        }
    }

    public override void discard() {
        model = null;

        base.discard();
    }

}
