/*
 * Keeps one shared manager that loads the shop window together with six bar windows: currency,
 * daily, silver, summon, recharge and gift.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIShopWndMgr : _AALUIWndMgr
{
	/// <summary>
	/// Created at type initialization; the getter's null branch only rebuilds it if this field is
	/// reset.
	/// </summary>
	private static WCGGGUIShopWndMgr _g_instance = new WCGGGUIShopWndMgr();
	protected WCGGGUIShopWndMgr() : base(false) { }
	
	public static WCGGGUIShopWndMgr instance{
		get{
			if(_g_instance == null){
				_g_instance = new WCGGGUIShopWndMgr();
			}
			return _g_instance;
		}
	}
	
    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
		_recList.Add(WCGGGUIWndShop.instance);
        _recList.Add(WCGGGUIWndBagCurrencyBar.instance);
        _recList.Add(WCGGGUIWndDailyShopBar.instance);
        _recList.Add(WCGGGUIWndSilverShopBar.instance);
		_recList.Add(WCGGGUIWndSummonShopBar.instance);
	    _recList.Add(WCGGGUIWndRechargeShopBar.instance);
		_recList.Add(WCGGGUIWndGiftShopBar.instance);
    }
}
