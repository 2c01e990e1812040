/*
 * Box goods purchase addition scene. It loads the summon goods buy bar, and once inited a click on
 * the transparent background quits the scene. EnterScene opens the bar for one goods item.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneBuyBoxGoods : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyBoxGoods>
{
	protected override void _onEnterScene()
	{
		WCGGGUIWndShopSummonGoodsBuyBar.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndShopSummonGoodsBuyBar.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
	}

	public void EnterScene(LANRARIAShopGoodsInfo _goodsInfo)
	{
		// A null goods info returns before enterScene, so the scene is never opened without an
		// item.
		if(_goodsInfo == null)
		{
			return;
		}
		enterScene();
		regEnterDelegate(() =>
			{
				WCGGGUIWndShopSummonGoodsBuyBar.instance.OpenBoxGoodsBuyWnd(_goodsInfo);
			});
	}
}
