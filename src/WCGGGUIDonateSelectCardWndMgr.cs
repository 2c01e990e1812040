/*
 * Provides one shared manager whose load list holds only the donate-select-card window; the same
 * window instance is also listed by the guild-addition manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIDonateSelectCardWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIDonateSelectCardWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIDonateSelectCardWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so the manager is reached only through instance.
    /// </summary>
    protected WCGGGUIDonateSelectCardWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndDonateSelectCard.instance);
    }

    static WCGGGUIDonateSelectCardWndMgr _g_instance = new WCGGGUIDonateSelectCardWndMgr();
}
