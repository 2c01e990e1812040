/*
 * Provides one shared manager whose load list holds the friend window followed by the add-friend
 * window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIFriendWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the statically built manager, creating another only if the field is null.
    /// </summary>
    public static WCGGGUIFriendWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIFriendWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIFriendWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // Null lists get no entries.
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndFriend.instance);
		_recList.Add(WCGGGUIWndAddFriend.instance);
    }

    static WCGGGUIFriendWndMgr _g_instance = new WCGGGUIFriendWndMgr();
}
