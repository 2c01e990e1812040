/*
 * Provides one shared manager whose load list holds only the WCGGGUIWndForbidMatch window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIFobidMatchWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIFobidMatchWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIFobidMatchWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so the static field holds the manager every caller gets through instance.
    /// </summary>
    protected WCGGGUIFobidMatchWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // Nothing is added to a null list.
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndForbidMatch.instance);
    }

    static WCGGGUIFobidMatchWndMgr _g_instance = new WCGGGUIFobidMatchWndMgr();
}
