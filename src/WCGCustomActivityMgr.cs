using System;

/// <summary>
/// Relay from the activity prefab items that windows place (as they become active or inactive)
/// to the handler that builds their panels. Null items are dropped; a handler set again replaces
/// the earlier one.
/// </summary>
public class WCGCustomActivityMgr
{
    private Action<WCGGGUIMonoActivityItemWnd> _m_dWndActivatedEvent = null;
    private Action<WCGGGUIMonoActivityItemWnd> _m_dWndInactivatedEvent = null;

    public void OnWndActivated(WCGGGUIMonoActivityItemWnd _item)
    {
        if (null == _item)
            return;

        if (null != _m_dWndActivatedEvent)
            _m_dWndActivatedEvent(_item);
    }

    public void OnWndInactivated(WCGGGUIMonoActivityItemWnd _item)
    {
        if (null == _item)
            return;

        if (null != _m_dWndInactivatedEvent)
            _m_dWndInactivatedEvent(_item);
    }

    public void SetWndActivatedEvent(Action<WCGGGUIMonoActivityItemWnd> _ac)
    {
        if (null == _ac)
            return;

        _m_dWndActivatedEvent = _ac;
    }

    public void SetWndInactivatedEvent(Action<WCGGGUIMonoActivityItemWnd> _ac)
    {
        if (null == _ac)
            return;

        _m_dWndInactivatedEvent = _ac;
    }
}
