/*
 * Provides one shared manager whose load list holds the single custom-battle room-change window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICustomBattleRoomChangeWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Yields the statically created manager; a new one is constructed only when the field holds
    /// null.
    /// </summary>
    public static WCGGGUICustomBattleRoomChangeWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICustomBattleRoomChangeWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUICustomBattleRoomChangeWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // A null list gets nothing.
        if (_recList == null)
        {
            return;
        }
		_recList.Add(WCGGGUIWndCustomBattleRoomChange.instance);
    }

    static WCGGGUICustomBattleRoomChangeWndMgr _g_instance = new WCGGGUICustomBattleRoomChangeWndMgr();
}
