/*
 * Provides one shared manager whose load list holds the dummy-match window and the
 * dummy-match-succeed window, in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIDummyMatchWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Hands out the statically created manager and builds a new one only when the field is null.
    /// </summary>
    public static WCGGGUIDummyMatchWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIDummyMatchWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIDummyMatchWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndDummyMatch.instance);
        _recList.Add(WCGGGUIWndDummyMatchSucceed.instance);
    }

    static WCGGGUIDummyMatchWndMgr _g_instance = new WCGGGUIDummyMatchWndMgr();
}
