/*
 * Keeps one shared manager, reached through the instance getter, whose load list holds a single
 * arena-fight window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIArenaFightWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIArenaFightWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIArenaFightWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so outside code cannot construct a second manager and must go through instance.
    /// </summary>
    protected WCGGGUIArenaFightWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndArenaFight.instance);
    }

    static WCGGGUIArenaFightWndMgr _g_instance = new WCGGGUIArenaFightWndMgr();
}
