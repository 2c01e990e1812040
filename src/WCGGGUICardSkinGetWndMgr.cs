/*
 * Provides one shared manager whose load list holds only the card-skin-get window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICardSkinGetWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the statically created manager, constructing a replacement only when the field is
    /// null.
    /// </summary>
    public static WCGGGUICardSkinGetWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICardSkinGetWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUICardSkinGetWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // A null list is ignored.
        if (_recList == null)
        {
            return;
        }
		_recList.Add (WCGGGUIWndCardSkinGet.instance);
    }

    static WCGGGUICardSkinGetWndMgr _g_instance = new WCGGGUICardSkinGetWndMgr();
}
