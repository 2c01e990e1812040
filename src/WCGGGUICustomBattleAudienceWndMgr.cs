/*
 * Provides one shared manager whose load list holds the single custom-battle audience display
 * window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICustomBattleAudienceWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUICustomBattleAudienceWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICustomBattleAudienceWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Passes false to the base, as most managers here do; only the battle, audience and empty
    /// managers pass true.
    /// </summary>
    protected WCGGGUICustomBattleAudienceWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
		_recList.Add(WCGGGUIWndCustomBattleAudienceShow.instance);
    }

    static WCGGGUICustomBattleAudienceWndMgr _g_instance = new WCGGGUICustomBattleAudienceWndMgr();
}
