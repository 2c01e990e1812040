/*
 * Provides one shared manager whose load list holds the two replace windows, one for buildings and
 * one for hero buildings.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICardReplaceWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUICardReplaceWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICardReplaceWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUICardReplaceWndMgr() : base(false) {
    }
    /// <summary>
    /// Both windows are added together; a null list makes the method return without adding either.
    /// </summary>
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndBuildingReplace.instance);
        _recList.Add(WCGGGUIWndHeroBuildingReplace.instance);
    }

    static WCGGGUICardReplaceWndMgr _g_instance = new WCGGGUICardReplaceWndMgr();
}
