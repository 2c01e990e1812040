/*
 * Provides one shared manager whose load list holds only the quick-message editing window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIEditQuickMessageWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the instance made by the static initializer; a fresh one is built only if the field
    /// is null.
    /// </summary>
    public static WCGGGUIEditQuickMessageWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIEditQuickMessageWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIEditQuickMessageWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndEditQuickMessage.instance);
    }

    static WCGGGUIEditQuickMessageWndMgr _g_instance = new WCGGGUIEditQuickMessageWndMgr();
}
