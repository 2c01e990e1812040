/*
 * Provides one shared manager whose load list holds the guild info, member, member-chat, donate
 * and shop windows, appended in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIGuildWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the statically created manager, rebuilding it only when the field is null.
    /// </summary>
    public static WCGGGUIGuildWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIGuildWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIGuildWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // A null list returns at once.
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndGuildInfo.instance);
		_recList.Add(WCGGGUIWndGuildMember.instance);
		_recList.Add(WCGGGUIWndGuildMemberChat.instance);
		_recList.Add(WCGGGUIWndGuildDonate.instance);
        _recList.Add(WCGGGUIWndGuildShop.instance);
    }

    static WCGGGUIGuildWndMgr _g_instance = new WCGGGUIGuildWndMgr();
}
