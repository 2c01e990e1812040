/*
 * Goods purchase addition scene with two bars: a quantity buy bar and a single-item confirm bar.
 * Both load on enter, and a background click quits the scene once inited. EnterScene picks the bar
 * from the goods' buy_num.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneBuyGoods : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyGoods>
{
	protected override void _onEnterScene()
	{
		// Init waits on two steps, one per bar load, so setSceneInited runs only after both bars
		// have loaded.
		ALStepCounter stepCounter = new ALStepCounter();
		stepCounter.chgTotalStepCount(2);
		stepCounter.regAllDoneDelegate(setSceneInited);

		WCGGGUIWndShopGoodsConfirmBuyBar.instance.load(stepCounter.addDoneStepCount);
		WCGGGUIWndShopGoodsBuyBar.instance.load(stepCounter.addDoneStepCount);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndShopGoodsBuyBar.instance.discard();
		WCGGGUIWndShopGoodsConfirmBuyBar.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
	}

	private void _shopGoodsBuyWnd(LANRARIAShopGoodsInfo _goodsInfo)
	{
		WCGGGUIWndShopGoodsBuyBar.instance.OpenGoodsBuyWnd(_goodsInfo);
	}

	private void _shopGoodsConfirmBuyWnd(LANRARIAShopGoodsInfo _goodsInfo)
	{
		WCGGGUIWndShopGoodsConfirmBuyBar.instance.OpenGoodsBuyWnd(_goodsInfo);
	}

	public void EnterScene(LANRARIAShopGoodsInfo _goodsInfo)
	{
		if (_goodsInfo == null)
		{
			return;
		}
		enterScene();
		regEnterDelegate(() =>
		{
			// For example, a buy_num of 5 opens the quantity bar; 1 or less opens the confirm bar.
			if (_goodsInfo.goodsRefObj.buy_num > 1)
			{
				_shopGoodsBuyWnd(_goodsInfo);
			}
			else
			{
				_shopGoodsConfirmBuyWnd(_goodsInfo);
			}
		});
	}
}
