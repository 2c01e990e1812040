/*
 * Provides one shared manager whose load list holds only the WCGGGUIWndCasual window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICasualWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUICasualWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICasualWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so callers share the single instance instead of creating their own.
    /// </summary>
    protected WCGGGUICasualWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // Nothing is added when the list is null.
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndCasual.instance);
    }

    static WCGGGUICasualWndMgr _g_instance = new WCGGGUICasualWndMgr();
}
