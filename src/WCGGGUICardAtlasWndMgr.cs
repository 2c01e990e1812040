/*
 * Provides one shared manager whose load list holds the card-atlas window followed by
 * WCGGGUIWndCardCardUpComplete.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICardAtlasWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Hands out the instance made by the static initializer; a new one is built only if that field
    /// is null.
    /// </summary>
    public static WCGGGUICardAtlasWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICardAtlasWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUICardAtlasWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndCardAtlas.instance);
		_recList.Add(WCGGGUIWndCardCardUpComplete.instance);
    }

    static WCGGGUICardAtlasWndMgr _g_instance = new WCGGGUICardAtlasWndMgr();
}
