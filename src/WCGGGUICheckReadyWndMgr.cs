/*
 * Provides one shared manager whose load list holds the single match-search ready-check window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICheckReadyWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the instance built by the static initializer; it builds another only if the field is
    /// null.
    /// </summary>
    public static WCGGGUICheckReadyWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICheckReadyWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUICheckReadyWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndMatchSearchCheckReady.instance);
    }

    static WCGGGUICheckReadyWndMgr _g_instance = new WCGGGUICheckReadyWndMgr();
}
