/*
 * Singleton hub between sub-prefab components and the code that handles them. Condition prefabs
 * and remote effect prefabs report activation and inactivation through overloads chosen by
 * argument type, and tutorial effect buttons hand themselves to DealEffect or DealAutoEffect. Each
 * slot holds at most one handler: a setter replaces it, ignores null and so cannot clear it. A
 * call with a null item, or on a slot with no handler, returns without doing anything.
 */
using System;
using UnityEngine;

public class WCGSubPrefabMgr : WCGSingleton<WCGSubPrefabMgr>
{
    private Action<WCGGGUIMonoConditionPrefab> conditionPrefabActiveEvent = null;
    private Action<WCGGGUIMonoConditionPrefab> conditionPrefabDisactiveEvent = null;

    private Action<WCGGGUIMonoRemoteEffectPrefab> remoteEffectActiveEvent = null;
    private Action<WCGGGUIMonoRemoteEffectPrefab> remoteEffectDisactiveEvent = null;

    private Action<WCGGUIMonoTutorialEffectBtn> dealEffectAction = null;
    private Action<WCGGUIMonoAutoTutorialEffectBtn> dealAutoEffectAction = null;

    /// <summary>
    /// Condition prefab windows call this from their next-frame check once active in the hierarchy.
    /// </summary>
    public void OnWndActivated(WCGGGUIMonoConditionPrefab _item)
    {
        if (null == _item)
            return;

        if (null != conditionPrefabActiveEvent)
            conditionPrefabActiveEvent(_item);
    }

    public void OnWndActivated(WCGGGUIMonoRemoteEffectPrefab _item)
    {
        if (null == _item)
            return;

        if (null != remoteEffectActiveEvent)
            remoteEffectActiveEvent(_item);
    }

    /// <summary>
    /// Reached from the condition prefab's next-frame check and directly from its OnDestroy. A
    /// handler can get the same item twice, after a disable check and again on destruction.
    /// </summary>
    public void OnWndInactivated(WCGGGUIMonoConditionPrefab _item)
    {
        if (null == _item)
            return;

        if (null != conditionPrefabDisactiveEvent)
            conditionPrefabDisactiveEvent(_item);
    }

    public void OnWndInactivated(WCGGGUIMonoRemoteEffectPrefab _item)
    {
        if (null == _item)
            return;

        if (null != remoteEffectDisactiveEvent)
            remoteEffectDisactiveEvent(_item);
    }

    //***********************Effect处理***********************
    public void DealEffect(WCGGUIMonoTutorialEffectBtn _btn)
    {
        // Called from a tutorial effect button's click.
        if (null == _btn)
            return;

        if (null != dealEffectAction)
            dealEffectAction(_btn);
    }

    /// <summary>
    /// Called from the auto effect button's check, only when it is active in the hierarchy.
    /// </summary>
    public void DealAutoEffect(WCGGUIMonoAutoTutorialEffectBtn _btn)
    {
        if (null == _btn)
            return;

        if (null != dealAutoEffectAction)
            dealAutoEffectAction(_btn);
    }

    /// <summary>
    /// The delegate's type picks the overload and so the slot. An untyped lambda may need an
    /// explicit parameter type, since both overloads take one-parameter actions.
    /// </summary>
    public void SetWndActivatedEvent(Action<WCGGGUIMonoConditionPrefab> _delegate)
    {
        if (_delegate == null)
            return;

        conditionPrefabActiveEvent = _delegate;
    }

    public void SetWndActivatedEvent(Action<WCGGGUIMonoRemoteEffectPrefab> _delegate)
    {
        if (_delegate == null)
            return;

        remoteEffectActiveEvent = _delegate;
    }

    public void SetWndInactivatedEvent(Action<WCGGGUIMonoConditionPrefab> _delegate)
    {
        if (_delegate == null)
            return;

        conditionPrefabDisactiveEvent = _delegate;
    }

    public void SetWndInactivatedEvent(Action<WCGGGUIMonoRemoteEffectPrefab> _delegate)
    {
        if (_delegate == null)
            return;

        remoteEffectDisactiveEvent = _delegate;
    }

    public void SetDealEffectAction(Action<WCGGUIMonoTutorialEffectBtn> _delegate)
    {
        if (null == _delegate)
            return;

        dealEffectAction = _delegate;
    }

    public void SetDealAutoEffectAction(Action<WCGGUIMonoAutoTutorialEffectBtn> _delegate)
    {
        if (null == _delegate)
            return;

        dealAutoEffectAction = _delegate;
    }
}
