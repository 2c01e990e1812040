/*
 * Wraps an actor, an optional second actor and a LogType as a timeline entry, and GetLog turns it
 * into text chosen by that type. Two static AddLog overloads, one without a target, return at once
 * when the game setting showDebug is off.
 */
#region Log

public class ActorInfoLog : BattleLog
{
    #region Type / RuleSetting

    /// <summary>
    /// Selects the GetLog format: INFO, ACTION and POSITION read only the actor, while PARRY,
    /// SHIELD, CRIT and DODGE also read the target.
    /// </summary>
    public enum LogType
    {
        INFO,
        PARRY,
        SHIELD,
        ACTION,
        POSITION,
        CRIT,
        DODGE
    }

    #endregion

    #region Members

    /// <summary>
    /// _m_alActor is the unit the entry describes, and _m_alTarget is the damage source in the
    /// two-unit formats.
    /// </summary>
    private WCGActorLogic _m_alActor;
    private WCGActorLogic _m_alTarget;
    private LogType _m_eLogType;

    #endregion

    public static void AddLog(long _timeline, WCGActorLogic _actor,
        LogType _type)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;
    }

    public static void AddLog(long _timeline, WCGActorLogic _caster,
        WCGActorLogic _target, LogType _type)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;
    }

    /// <summary>
    /// Reads the units when called, not when the entry was built. ACTION shows the state machine's
    /// current state and POSITION shows the position machine's current state.
    /// </summary>
    public override string GetLog()
    {
        switch (_m_eLogType)
        {
            case LogType.INFO:
                return _m_alActor.ToString();

            case LogType.PARRY:
                return string.Format(
                    "单位id:{0},sid:{1} 格挡伤害   伤害来自 单位id:{2},sid:{3}",
                    _m_alActor.ActorRef.id, _m_alActor.Sid,
                    _m_alTarget.ActorRef.id, _m_alTarget.Sid);

            case LogType.SHIELD:
                return string.Format(
                    "单位id:{0},sid:{1} 护盾吸收伤害   伤害来自 单位id:{2},sid:{3}",
                    _m_alActor.ActorRef.id, _m_alActor.Sid,
                    _m_alTarget.ActorRef.id, _m_alTarget.Sid);

            case LogType.ACTION:
                return string.Format("单位id:{0},sid:{1} 状态信息:{2}",
                    _m_alActor.ActorRef.id, _m_alActor.Sid,
                    _m_alActor.StateMechine._m_sCurState.ToString());

            case LogType.POSITION:
                return string.Format("单位id:{0},sid:{1} 状态信息:{2}",
                    _m_alActor.ActorRef.id, _m_alActor.Sid,
                    _m_alActor.PosMechine.curState.ToString());

            case LogType.CRIT:
                return string.Format(
                    "单位id:{0},sid:{1} 受到暴击伤害   伤害来自 单位id:{2},sid:{3}",
                    _m_alActor.ActorRef.id, _m_alActor.Sid,
                    _m_alTarget.ActorRef.id, _m_alTarget.Sid);

            case LogType.DODGE:
                return string.Format(
                    "单位id:{0},sid:{1} 闪避伤害   伤害来自 单位id:{2},sid:{3}",
                    _m_alActor.ActorRef.id, _m_alActor.Sid,
                    _m_alTarget.ActorRef.id, _m_alTarget.Sid);
        }
        // Reached only for a value outside the seven named members, such as a cast integer, and
        // falls back to the INFO text.
        return _m_alActor.ToString();
    }

    #region LifeCycles

    /// <summary>
    /// Stores the references without checks, so a null target is fine only for types whose format
    /// ignores it; PARRY, SHIELD, CRIT or DODGE would throw NullReferenceException in GetLog.
    /// </summary>
    public ActorInfoLog(long _timeline, WCGActorLogic _caster,
        WCGActorLogic _target,
        LogType _type) : base(_timeline)
    {
        _m_alActor = _caster;
        _m_alTarget = _target;
        _m_eLogType = _type;
    }

    #endregion
}

#endregion
