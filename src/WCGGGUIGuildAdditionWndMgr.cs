/*
 * Provides one shared manager whose load list holds the guild setting, apply, donate-select-card,
 * donate-notice and donate-log windows, appended in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIGuildAdditionWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIGuildAdditionWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIGuildAdditionWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so callers use instance.
    /// </summary>
    protected WCGGGUIGuildAdditionWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndGuildSetting.instance);
        _recList.Add(WCGGGUIWndGuildApply.instance);
        // The same donate-select-card instance is the only entry of the donate-select-card
        // manager's list too.
        _recList.Add(WCGGGUIWndDonateSelectCard.instance);
        _recList.Add(WCGGGUIWndGuildDonateNotice.instance);
        _recList.Add(WCGGGUIWndGuildDonateLog.instance);
    }

    static WCGGGUIGuildAdditionWndMgr _g_instance = new WCGGGUIGuildAdditionWndMgr();
}
