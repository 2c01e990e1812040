/*
 * A single currency display with an add button. setItem records the currency, looks up its icon
 * among the currency reference items and sets the number. A click on add sends the player to where
 * that currency can be obtained. Inside the shop views, silver switches to the gem tab and gem to
 * the recharge tab. Before that it closes the shop-goods card popup when setInShopSecondView
 * marked the item as shown there. Outside the shop, the click uses the player resource reference's
 * own go-to action.
 */
using UnityEngine;
using GarvaFen;

//玩家资源元素
public class WCGGGUIWndCommonPlayerResItem : _ATWCGGGUIWndCommonResItem<WCGGGUIMonoCommonBattleResItem>
{
	/// <summary>
	/// Set by setInShopSecondView; it changes which add clicks are ignored and whether the popup is
	/// closed before the tab changes.
	/// </summary>
	private bool			_m_bInShopSecondView;
	private EWCGCurrency	_m_eResType;
	public WCGGGUIWndCommonPlayerResItem(WCGGGUIMonoCommonBattleResItem _monoResItem):base(_monoResItem)
    {
		// NONE makes add clicks do nothing until setItem assigns a currency.
		_m_eResType = EWCGCurrency.NONE;
    }
	public WCGGGUIWndCommonPlayerResItem(WCGGGUIMonoResData _monoData):base(_monoData.monoResItem)
    {
		_m_eResType = _monoData.resType;
    }
	public WCGGGUIWndCommonPlayerResItem(WCGGGUIMonoCommonBattleResItem _monoResItem, EWCGCurrency _currencyType):base(_monoResItem)
	{
		_m_eResType = _currencyType;
	}
	public EWCGCurrency resType { get { return _m_eResType; } }
    protected override void _onShowWnd()
    {

    }
	public void setItem(EWCGCurrency _currencyType, long _value)
	{
		_m_eResType = _currencyType;
		WCGSOUniformRefObj o = WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(EWCGItemType.CURRENCY, _m_eResType);
		if( o !=null)
		{
			setResItemIcon(o.icon);
		}
		// The number is set even when no icon reference is found.
		setResItemNum(_value, false);
	}
	/// <summary>
	/// Keeps the currency set earlier, either by a constructor or by the other overload.
	/// </summary>
	public void setItem(long _value)
	{
		WCGSOUniformRefObj o = WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(EWCGItemType.CURRENCY, _m_eResType);
		if( o !=null)
		{
			setResItemIcon(o.icon);
		}
		setResItemNum(_value, false);
    }

	override protected void _onClickAddBtn(GameObject _go)
	{
		if(_m_eResType == EWCGCurrency.NONE)
			return;
		WCGPlayerResObj resref = WCGSingleton<WCGRefCoreMgr>.instance.playerResMap.getRef((int)_m_eResType);
		// A currency without a player resource reference ignores the click entirely, even in the
		// shop.
		if(resref == null)
			return;
		switch (_AWCGBasicUIScene.curWCGUIViewType)
        {

		case EWCGUIViewType.SHOP_GEM:
		case EWCGUIViewType.SHOP_GIFT:
		case EWCGUIViewType.SHOP_RECHARGE:
		case EWCGUIViewType.SHOP_DAILY:
		case EWCGUIViewType.SHOP_SUMMON:
				EWCGShopType shoptype = WCGGGUIWndShop.instance.shopType;
			// Clicks that would select the tab already open are dropped: silver in the gem tab
			// outside the popup, and gem in the recharge tab. Silver clicked from the popup in the
			// gem tab still closes the popup.
			if( (!_m_bInShopSecondView && shoptype == EWCGShopType.GEM && _m_eResType == EWCGCurrency.SILVER)
			 || (shoptype == EWCGShopType.RECHARGE && _m_eResType == EWCGCurrency.GEM))
			{
				return;
			}
				 // Currencies other than silver and gem do nothing inside the shop views.
				 if(_m_eResType == EWCGCurrency.SILVER )
				 {
					 if(_m_bInShopSecondView)
						 WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof (WCGGUIAddQueueCardInfoByShopGoods) );
					 WCGGGUIWndShop.instance.setSelectTab(EWCGShopType.GEM);
				 } else if (_m_eResType == EWCGCurrency.GEM)
				 {
					 if(_m_bInShopSecondView)
						 WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof (WCGGUIAddQueueCardInfoByShopGoods) );
					 WCGGGUIWndShop.instance.setSelectTab(EWCGShopType.RECHARGE);
				 }
            break;
        default:
			resref.dealGoTo();
            break;
        }

	}

	public void setInShopSecondView(bool _b)
	{
		_m_bInShopSecondView = _b;
	}
}
