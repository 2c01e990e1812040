/*
 * Shows the battle frame rate and ping by subscribing to a shared manager's change events while
 * the window is shown and removing the handlers on hide. Localized labels are looked up once at
 * init and passed to the view with every value. On show, the manager's current ping state and
 * average are pushed at once. The frame rate gets no such push and waits for the first fps change
 * event.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleFpsAndPing : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleFpsAndPing>
{
	string _m_strPing			= null;
	string _m_strFps			= null;
	public WCGGGUIWndBattleFpsAndPing(WCGGGUIMonoBattleFpsAndPing _wnd) : base(_wnd)
	{
	}
	
	
	protected override void _onReset()
    {
            
	}
	
	protected override void _onDiscard()
    {
	}
	
	protected override void _onShowWnd()
    {
        WCGFpsAndPingMgr.instance.pingChgDelegate += _onPingChg;
        WCGFpsAndPingMgr.instance.NetStateChgDelegate += _onNoNetChg;
        WCGFpsAndPingMgr.instance.fpsChgDelegate += _onFpsChg;
    
        // Only ping is pushed immediately; fps stays as it was until fpsChgDelegate next fires.
        _setState(WCGFpsAndPingMgr.instance.pingType, WCGFpsAndPingMgr.instance.avgPingMS);
    }
	
	protected override void _onHideWnd()
    {
        // Removal must mirror the three subscriptions in _onShowWnd, or each later show would add
        // the handlers again and every event would call them twice.
        WCGFpsAndPingMgr.instance.pingChgDelegate -= _onPingChg;
        WCGFpsAndPingMgr.instance.fpsChgDelegate -= _onFpsChg;
        WCGFpsAndPingMgr.instance.NetStateChgDelegate -= _onNoNetChg;
            
	}
	
	protected override void _onWndInitDone()
    {
        // The label strings are fetched once here and reused for every update, not looked up per
        // event.
        _m_strPing = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ping");
        _m_strFps = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*fps");
	}

    protected void _onFpsChg(int _fps)
    {
        if (null == wnd)
        {
            return;
        }
        wnd.ChgFps(_fps, _m_strFps);
    }

    protected void _onPingChg(EWCGPingState _pingState, long _curPing, long _avgPing)
    {
        // Only the average ping is forwarded; the current ping value is ignored.
        _setState(_pingState, _avgPing);
    }

    protected void _setState(EWCGPingState _pingState, long _ping)
    {
        if (null == wnd)
        {
            return;
        }
        wnd.ChgPing(_pingState, _ping, _m_strPing);
    }

    protected void _onNoNetChg()
    {
        if(null == wnd)
        {
            return;
        }
        wnd.ChgNoNet();
    }
}
