/*
 * Keeps one shared window manager with a single load object, the WCGGGUIWndUnlockFuncShow
 * singleton, passed to the base _AALUIWndMgr.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIUnlockFuncShowWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Built eagerly; the getter only creates another one if this field is cleared.
    /// </summary>
    private static WCGGGUIUnlockFuncShowWndMgr _g_instance = new WCGGGUIUnlockFuncShowWndMgr();
    protected WCGGGUIUnlockFuncShowWndMgr() : base(false) { }

    public static WCGGGUIUnlockFuncShowWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIUnlockFuncShowWndMgr();
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndUnlockFuncShow.instance);
    }
}
