/*
 * Provides one shared manager whose load list holds only the email window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIEmailWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIEmailWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIEmailWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so outside callers share the single instance.
    /// </summary>
    protected WCGGGUIEmailWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // Returns early on a null list, leaving nothing added.
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndEmail.instance);
    }

    static WCGGGUIEmailWndMgr _g_instance = new WCGGGUIEmailWndMgr();
}
