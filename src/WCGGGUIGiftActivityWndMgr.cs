/*
 * Provides one shared manager whose load list holds only the gift-activity window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIGiftActivityWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the instance the static initializer created; the null check builds a new one only if
    /// that field is null.
    /// </summary>
    public static WCGGGUIGiftActivityWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIGiftActivityWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIGiftActivityWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndGiftActivityWnd.instance);
    }

    static WCGGGUIGiftActivityWndMgr _g_instance = new WCGGGUIGiftActivityWndMgr();
}
