/*
 * Provides one shared manager whose load list holds a single notice window, WCGPGUIWndNotice,
 * whose prefix differs from the other windows listed here.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIBeforeNoticeWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIBeforeNoticeWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIBeforeNoticeWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIBeforeNoticeWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // With a null list the method returns at once, so nothing is added.
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGPGUIWndNotice.instance);
    }

    static WCGGGUIBeforeNoticeWndMgr _g_instance = new WCGGGUIBeforeNoticeWndMgr();
}
