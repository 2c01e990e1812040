/*
 * Provides one shared manager whose load list holds the dummy-shop window, the bag currency bar
 * and the guide-shop bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIDummyShopWndMgr : GarvaFen._AALUIWndMgr {
    public static WCGGGUIDummyShopWndMgr instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIDummyShopWndMgr();
            } // End if (_g_instance == null)
            return _g_instance;
        }
    }
    protected WCGGGUIDummyShopWndMgr() : base(false) {
    }
    /// <summary>
    /// A null list returns with nothing added.
    /// </summary>
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGGUIWndDummyShop.instance);
		// The same currency-bar instance is also listed by the bag manager.
		_recList.Add (WCGGGUIWndBagCurrencyBar.instance);
        _recList.Add (WCGGGUIWndGuideShopBar.instance);
    }

    static WCGGGUIDummyShopWndMgr _g_instance = new WCGGGUIDummyShopWndMgr();
}
