/*
 * Drives an actor's animations through a state machine holding 24 AnimState objects: one per
 * direction for each of idle, move and attack. Callers set the move flag, the attack flag and the
 * direction. getCurAniState is installed as the machine's checkCurState and maps those three to a
 * single state. checkForceDealAni is installed as forceDealAni and reports a pending forced replay
 * once, then clears it. AnimTransition binds a source and target state to the timed transition
 * behaviour.
 */
using fsm;
using GarvaFen;

public class WCGBasicActorFSM : FSMBase {
    private WCGActorModel model;

    /// <summary>
    /// 移动状态
    /// </summary>
    private bool inMove;

    /// <summary>
    /// 攻击状态
    /// </summary>
    private bool inAttack;

    public EWCGAnimDirection direction = EWCGAnimDirection.DOWN;

    public bool flip = false;

    private AnimState[] moveStateList = new AnimState[8];

    private AnimState[] attackStateList = new AnimState[8];

    private AnimState[] idleStateList = new AnimState[8];

    private bool _m_bIsForceDoAni;

    public WCGBasicActorFSM(WCGActorModel _model, EWCGAnimDirection _default = EWCGAnimDirection.DOWN) {
        model = _model;
        direction = _default;

        Init();
        InitState();

        // The delegates are assigned only after InitState, since getCurAniState indexes the arrays
        // it fills.
        stateMachine.checkCurState = getCurAniState;
        stateMachine.forceDealAni = checkForceDealAni;

        _m_bIsForceDoAni = false;
    }

    private void InitState() {
        for (int i = 0; i < idleStateList.Length; ++i) {
            // Index i maps to direction value i + 1, so each array covers direction values 1 to 8.
            // Attack states are built non-looping; idle and move states use the default looping.
            idleStateList[i] = new AnimState(EWCGActorState.IDLE, (EWCGAnimDirection)(i + 1), model, stateMachine);
        }

        for (int i = 0; i < moveStateList.Length; ++i) {
            moveStateList[i] = new AnimState(EWCGActorState.MOVE, (EWCGAnimDirection)(i + 1), model, stateMachine);
        }

        for (int i = 0; i < attackStateList.Length; ++i) {
            attackStateList[i] = new AnimState(EWCGActorState.ATTACK, (EWCGAnimDirection)(i + 1), model, stateMachine, false);
        }
    }

    protected override void _onDiscard() {
        // Each state is discarded, which drops its model reference, and then its slot is cleared.
        // Every slot is touched, so all of them must have been filled by InitState.
        for (int i = 0; i < idleStateList.Length; ++i) {
            idleStateList[i].discard();
            idleStateList[i] = null;
        }

        for (int i = 0; i < moveStateList.Length; ++i) {
            moveStateList[i].discard();
            moveStateList[i] = null;
        }

        for (int i = 0; i < attackStateList.Length; ++i) {
            attackStateList[i].discard();
            attackStateList[i] = null;
        }
    }

    /// <summary>
    /// The argument is ignored and attack takes precedence over move, then idle. Example: with
    /// inAttack true, inMove true and direction value 3, attackStateList[2] is returned. direction
    /// must hold a value from 1 to 8 or the index is out of range.
    /// </summary>
    public AnimState getCurAniState(State _curState) {
        if (inAttack) {
            return attackStateList[(int)direction - 1];
        }

        if (inMove) {
            return moveStateList[(int)direction - 1];
        }

        return idleStateList[(int)direction - 1];
    }

    /// <summary>
    /// 方向检测
    /// </summary>
    /// <returns></returns>
    public bool CheckDirection(EWCGAnimDirection _direction) {
        return direction == _direction;
    }

    /// <summary>
    /// 设置移动状态
    /// </summary>
    /// <param name="_move"></param>
    public void SetMove(bool _move) {
        this.inMove = _move;
    }

    /// <summary>
    /// 设置攻击状态
    /// </summary>
    /// <param name="_attack"></param>
    public void SetAttack(bool _attack) {
        this.inAttack = _attack;
    }

    /// <summary>
    /// 设置flip状态（其实是反转模型的左右朝向）
    /// </summary>
    /// <param name="_flip"></param>
    public void setFlip(bool _flip) {
        flip = _flip;
        model.setFlip(_flip, false);
    }

    public void setDirection(EWCGAnimDirection _direction) {
        // The new direction only takes effect when getCurAniState is next consulted.
        direction = _direction;
    }

    /// <summary>
    /// 声明强制渲染一帧
    /// </summary>
    public void setForceDealAni() {
        this._m_bIsForceDoAni = true;
    }

    /// <summary>
    /// 检测是否需要强制渲染
    /// </summary>
    /// <returns></returns>
    public bool checkForceDealAni() {
        // The flag is one-shot: the first check after setForceDealAni returns true and resets it,
        // so a single request forces at most one re-entry.
        if(_m_bIsForceDoAni) {
            _m_bIsForceDoAni = false;

            return true;
        }

        return false;
    }

}

public class AnimTransition : TimerTransition {

    /// <summary>
    /// source and target are Transition fields; the timing comes from TimerTransition.
    /// </summary>
    public AnimTransition(AnimState _animState, State _targetState) {
        source = _animState;
        target = _targetState;
    }

    private bool OnCheck() {
        return true;
    }

}
