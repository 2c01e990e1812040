/*
 * Provides one shared manager whose load list stays empty: the override only checks for null and
 * adds no windows.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIEmptyWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIEmptyWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIEmptyWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Passes true to the base, like the battle and audience managers.
    /// </summary>
    protected WCGGGUIEmptyWndMgr() : base(true) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
    }

    static WCGGGUIEmptyWndMgr _g_instance = new WCGGGUIEmptyWndMgr();
}
