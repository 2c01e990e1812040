/*
 * Provides one shared manager whose load list holds the custom-battle ready window followed by the
 * custom-battle PK bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICustomBattleReadyWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUICustomBattleReadyWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICustomBattleReadyWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so every caller goes through instance and receives the same manager.
    /// </summary>
    protected WCGGGUICustomBattleReadyWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        // Null input returns early with no entries.
        if (_recList == null)
        {
            return;
        }
		_recList.Add(WCGGGUIWndCustomBattleReady.instance);
		_recList.Add(WCGGGUIWndCustomBattlePKBar.instance);
    }

    static WCGGGUICustomBattleReadyWndMgr _g_instance = new WCGGGUICustomBattleReadyWndMgr();
}
