/*
 * Provides one shared manager whose load list holds the custom-battle room, room-list and
 * room-create windows, appended in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICustomBattleRoomWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the field filled by the static initializer, rebuilding the manager only if it is
    /// null.
    /// </summary>
    public static WCGGGUICustomBattleRoomWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICustomBattleRoomWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUICustomBattleRoomWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
		_recList.Add(WCGGGUIWndCustomBattleRoom.instance);
		_recList.Add(WCGGGUIWndCustomBattleRoomList.instance);
		_recList.Add(WCGGGUIWndCustomBattleRoomCreate.instance);
    }

    static WCGGGUICustomBattleRoomWndMgr _g_instance = new WCGGGUICustomBattleRoomWndMgr();
}
