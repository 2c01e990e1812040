/*
 * Singleton window manager for the login scene. When asked for its load list, it appends the seven
 * login-related window singletons. WCGPUISceneLogin loads them through loadAllObj on entry and
 * marks itself inited once loading completes. The static field is created eagerly, so the null
 * check in instance matters only if the field is cleared.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGPGUILoginWndMgr : _AALUIWndMgr
{
    private static WCGPGUILoginWndMgr _g_instance = new WCGPGUILoginWndMgr();

    public static WCGPGUILoginWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUILoginWndMgr();
            }
            return _g_instance;
        }
    }
    protected WCGPGUILoginWndMgr()
        : base(true)
    {

    }
    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        // A null list is ignored; otherwise the windows are appended after any entries already
        // present.
        if (_recList == null)
        {
            return;
        }

        _recList.Add(WCGPGUIWndLogin.instance);
        _recList.Add(WCGPGUIWndLoginedSelect.instance);
        _recList.Add(WCGPGUIWndLoginWay.instance);
        _recList.Add(WCGPGUIWndSDKInit.instance);
        _recList.Add(WCGPGUIWndSDKLogin.instance);
        _recList.Add(WCGPGUIWndSDKLogining.instance);
        _recList.Add(WCGPGUIWndNoticeEntranceBar.instance);
    }
}
