/*
 * Provides one shared manager whose load list holds only the equitable-arena window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIEquitableArenaWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the field set by the static initializer, constructing a new manager only when it is
    /// null.
    /// </summary>
    public static WCGGGUIEquitableArenaWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIEquitableArenaWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIEquitableArenaWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // A null list is ignored.
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndEquitableArena.instance);
    }

    static WCGGGUIEquitableArenaWndMgr _g_instance = new WCGGGUIEquitableArenaWndMgr();
}
