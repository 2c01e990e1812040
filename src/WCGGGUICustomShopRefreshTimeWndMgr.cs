/*
 * Links custom shop refresh-time mono windows to a wrapper window. Init is guarded by a flag so it
 * registers handlers with the refresh-time manager only once. Activation creates and shows a new
 * wrapper, and deactivation discards it only if it wraps that same mono window. The instance adds
 * itself as a mono task when built, and deal schedules its next run 0.5 seconds later.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUICustomShopRefreshTimeWndMgr : _IALBaseMonoTask
{
    private bool _m_bInited = false;

	private WCGGGUIWndCustomShopRefreshTime _m_wWnd = null;

	public WCGGGUICustomShopRefreshTimeWndMgr()
    {
        ALMonoTaskMgr.instance.addMonoTask(this);
	}

    public void Init()
    {
        if(_m_bInited)
        {
            return;
        }

		WCGSingleton<WCGCustomShopRefreshTimeMgr>.instance.SetWndActivatedEvent(DealWndActivated);
		WCGSingleton<WCGCustomShopRefreshTimeMgr>.instance.SetWndInactivatedEvent(DealWndInactivated);

        _m_bInited = true;
    }

	public void DealWndActivated(WCGGGUIMonoCustomShopRefreshTime _wnd)
	{
        if(null == _wnd)
        {
            return;
        }

		_m_wWnd = new WCGGGUIWndCustomShopRefreshTime(_wnd);
		_m_wWnd.showWnd();
    }

    public void DealWndInactivated(WCGGGUIMonoCustomShopRefreshTime _wnd)
    {
        if (null == _wnd || _m_wWnd == null || _m_wWnd.wnd != _wnd)
        {
            return;
        }
        _m_wWnd.discard();
	}

    public void deal()
    {
        _updateWnds();
        ALMonoTaskMgr.instance.addMonoTask(this, 0.5f);
    }

    private void _updateWnds()
    {
    }
}
