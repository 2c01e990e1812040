/*
 * Provides one shared manager whose load list gathers the bag screen and its currency, detail,
 * sell and use pop-up windows, in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIBagWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Returns the field set by the static initializer; the null check rebuilds the manager only if
    /// that field is null.
    /// </summary>
    public static WCGGGUIBagWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIBagWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIBagWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndBag.instance);
        _recList.Add(WCGGGUIWndBagCurrencyBar.instance);
        _recList.Add(WCGGGUIWndBagDetailBar.instance);
        _recList.Add(WCGGGUIWndBagPopSellItem.instance);
        _recList.Add(WCGGGUIWndBagPopUseItem.instance);
    }

    static WCGGGUIBagWndMgr _g_instance = new WCGGGUIBagWndMgr();
}
