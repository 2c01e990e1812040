/*
 * Links custom shop bar mono windows to a wrapper window. Init uses a flag so it registers
 * handlers with the custom shop manager only once. Each activation creates and shows a new
 * wrapper, and deactivation discards it only when it wraps that same mono window. The instance
 * adds itself as a mono task on construction, and deal schedules its next run 0.5 seconds later.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUICustomShopWndMgr : _IALBaseMonoTask
{
    private bool _m_bInited = false;

	private WCGGGUIWndCustomShopBar _m_wshopBarWnd = null;

	public WCGGGUICustomShopWndMgr()
    {
        ALMonoTaskMgr.instance.addMonoTask(this);
	}

    public void Init()
    {
        if(_m_bInited)
        {
            return;
        }

		WCGSingleton<WCGCustomShopMgr>.instance.SetWndActivatedEvent(DealWndActivated);
		WCGSingleton<WCGCustomShopMgr>.instance.SetWndInactivatedEvent(DealWndInactivated);

        _m_bInited = true;
    }

	public void DealWndActivated(WCGGGUIMonoCustomShopBar _wnd)
	{
        if(null == _wnd)
        {
            return;
        }

		_m_wshopBarWnd = new WCGGGUIWndCustomShopBar(_wnd);
		_m_wshopBarWnd.showWnd();
    }

    public void DealWndInactivated(WCGGGUIMonoCustomShopBar _wnd)
    {
        if (null == _wnd || _m_wshopBarWnd == null || _m_wshopBarWnd.wnd != _wnd)
        {
            return;
        }
        _m_wshopBarWnd.discard();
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
