/*
 * Provides one shared manager whose load list holds the daily-task window plus its task-replace
 * confirmation, box-detail and replace-times-check windows.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIDailyTaskWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIDailyTaskWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIDailyTaskWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIDailyTaskWndMgr() : base(false) {
    }
    /// <summary>
    /// Entries are appended after whatever the list already holds; a null list is skipped.
    /// </summary>
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
		_recList.Add(WCGGGUIWndDailyTask.instance);
		_recList.Add(WCGGGUIWndTaskReplaceConfirm.instance);
		_recList.Add(WCGGGUIWndBoxDetail.instance);
		_recList.Add(WCGGGUIWndTaskReplaceTimesCheck.instance);
    }

	static WCGGGUIDailyTaskWndMgr _g_instance = new WCGGGUIDailyTaskWndMgr ();
}
