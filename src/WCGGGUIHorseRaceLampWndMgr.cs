/*
 * Provides one shared manager whose load list holds only the horse-race-lamp window, a separate
 * instance from the battle manager's WCGGGUIWndBattleHorseRaceLamp.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIHorseRaceLampWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the field filled by the static initializer, building a replacement only if it is
    /// null.
    /// </summary>
    public static WCGGGUIHorseRaceLampWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIHorseRaceLampWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIHorseRaceLampWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndHorseRaceLamp.instance);
    }

    static WCGGGUIHorseRaceLampWndMgr _g_instance = new WCGGGUIHorseRaceLampWndMgr();
}
