/*
 * Links custom recharge goods item windows to a purchase. Init registers activation and
 * deactivation handlers with the item manager, once only. Each activation wraps the given mono
 * window, shows it, and then fills it with the goods info looked up by the window's game goods id.
 * A click on the item starts an SDK purchase. Only the most recently activated wrapper is kept in
 * the field. The object adds itself as a mono task when constructed, and deal schedules its next
 * run 0.5 seconds later.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUICustomRechargeGoodsWndMgr : _IALBaseMonoTask
{
    private bool _m_bInited = false;

	private WCGGGUIWndCustomRechargeGoodsItem _m_wGoodsItemWnd = null;

	public WCGGGUICustomRechargeGoodsWndMgr()
    {
        ALMonoTaskMgr.instance.addMonoTask(this);
	}

    public void Init()
    {
        if(_m_bInited)
        {
            return;
        }

		WCGSingleton<WCGCustomRechargeGoodsItemMgr>.instance.SetWndActivatedEvent(DealWndActivated);
		WCGSingleton<WCGCustomRechargeGoodsItemMgr>.instance.SetWndInactivatedEvent(DealWndInactivated);

        _m_bInited = true;
    }

	public void DealWndActivated(WCGGGUIMonoCustomRechargeGoodsItem _wnd)
	{
        if(null == _wnd)
        {
            return;
        }

		LANRARIARechargeGoodsInfo goodsInfo = WCGSingleton<LANRARIARechargeShopMgr>.instance.getRechargeGoodsInfo(_wnd.gameGoodsId);
		// A goods id with no matching recharge goods logs an error and creates no wrapper, leaving
		// the previous one in the field.
		if(goodsInfo == null)
		{
            Debug.LogError("ERROR!找不到gameGoodsId: " + _wnd.gameGoodsId + "对应的重置商品。");
			return;
		}

		_m_wGoodsItemWnd = new WCGGGUIWndCustomRechargeGoodsItem(_wnd);
		_m_wGoodsItemWnd.onClickGoodsItem += _onClickGoodsItem;
		// Goods info is applied in the showWnd callback, after the window is shown.
		_m_wGoodsItemWnd.showWnd(()=> 
		{
			_m_wGoodsItemWnd.setGoodsInfo(goodsInfo);
		});
    }

    public void DealWndInactivated(WCGGGUIMonoCustomRechargeGoodsItem _wnd)
    {
        // A deactivation only discards the wrapper when it holds that same mono window, so
        // deactivating an older window does nothing.
        if (null == _wnd || _m_wGoodsItemWnd == null || _m_wGoodsItemWnd.wnd != _wnd)
        {
            return;
        }
        _m_wGoodsItemWnd.discard();
	}

    public void deal()
    {
        _updateWnds();
        ALMonoTaskMgr.instance.addMonoTask(this, 0.5f);
    }

    private void _updateWnds()
    {
    }

    private void _onClickGoodsItem(LANRARIARechargeGoodsInfo _goodsInfo)
    {
		// A null or sold-out goods info starts no purchase. Otherwise the configured prices, gem
		// count, goods id, name and SDK goods id go to the pay manager, and the recharge shop
		// manager's callback receives the result.
		if(_goodsInfo == null || _goodsInfo.isSoldOut)
		{
			return;
		}
		WCGSingleton<WCGSDKAPIPayMgr>.instance.buy(_goodsInfo.goodsInfoCfg.rmbMoney, _goodsInfo.goodsInfoCfg.usMoney, _goodsInfo.goodsInfoCfg.gem_count.ToString(),
			_goodsInfo.goodsInfoCfg.game_goods_id.ToString(),
			_goodsInfo.goodsInfoCfg.goods_name,
			_goodsInfo.goodsInfoCfg.sdkGoodsId,
			string.Empty,
			WCGSingleton<LANRARIARechargeShopMgr>.instance.onBuyCallBack);
    }
}
