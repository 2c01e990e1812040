/*
 * Provides one shared manager whose load list holds the card-info window and four detail windows
 * for skills, properties, SP and card-info skills, appended in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUICardInfoWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUICardInfoWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUICardInfoWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    /// <summary>
    /// Protected, so code outside the class and its subclasses reaches the manager only through
    /// instance.
    /// </summary>
    protected WCGGGUICardInfoWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndCardInfo.instance);
		_recList.Add (WCGGGUIWndCardSkillDetail.instance);
		_recList.Add (WCGGGUIWndCardPropertyDetail.instance);
		_recList.Add (WCGGGUIWndCardSPDetail.instance);
        _recList.Add (WCGGGUIWndCardInfoSkill.instance);
    }

    static WCGGGUICardInfoWndMgr _g_instance = new WCGGGUICardInfoWndMgr();
}
