/*
 * Abstract base for battle-UI states. Callers run OnEnter and OnExit, which first fire and then
 * clear an optional one-shot delegate before handing off to the subclass's _OnEnter or _OnExit.
 * Subclasses supply the UI state tag and an enable check, and makeDefaultOperation supplies the
 * fallback state.
 */
using System;
using UnityEngine;

public abstract class StageOperation
{
    private Action _m_dEnterDelegate;
    private Action _m_dExitDelegate;

    public Action enterDelegate
    {
        get { return _m_dEnterDelegate; }
        set { _m_dEnterDelegate = value; }
    }
    public Action exitDelegate
    {
        get { return _m_dExitDelegate; }
        set { _m_dExitDelegate = value; }
    }

    /// <summary>
    /// The enter delegate runs at most once per assignment, because it is cleared before _OnEnter
    /// runs; a later entry fires it again only if it has been reassigned.
    /// </summary>
    public void OnEnter(StageOperation _exitState)
    {
        if (_m_dEnterDelegate != null)
        {
            _m_dEnterDelegate();
        }
        _m_dEnterDelegate = null;
        _OnEnter(_exitState);
    }

    /// <summary>
    /// This mirrors OnEnter: the exit delegate fires once, is cleared, and then _OnExit runs.
    /// </summary>
    public void OnExit(StageOperation _enterState)
    {
        if (_m_dExitDelegate != null)
        {
            _m_dExitDelegate();
        }
        _m_dExitDelegate = null;
        _OnExit(_enterState);
    }

    public abstract BattleUIState State { get; }

    public abstract bool checkEnable(WCGBattleMgr _battleMgr);

    protected abstract void _OnEnter(StageOperation _exitState);
    protected abstract void _OnExit(StageOperation _enterState);

    /// <summary>
    /// Unless overridden, the fallback operation is a new NormalStageOp.
    /// </summary>
    public virtual StageOperation makeDefaultOperation(WCGBattleMgr _battleMgr)
    {
        return new NormalStageOp();
    }
}
