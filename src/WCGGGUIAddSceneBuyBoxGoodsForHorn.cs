/*
 * Chat horn goods purchase addition scene. It loads the horn buy confirm bar, and once inited a
 * background click quits the scene. EnterScene opens the bar with the message flag and goods item.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneBuyBoxGoodsForHorn : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyBoxGoodsForHorn>
{
	protected override void _onEnterScene()
	{
		WCGGUIWndChatGoodsBuyConfirmBarForHorn.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGUIWndChatGoodsBuyConfirmBarForHorn.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
	}

	public void EnterScene(EWCGChatMsgFlag _msgFlag, LANRARIAShopGoodsInfo _goodsInfo)
	{
		// A null goods info returns before enterScene, so the bar never opens without an item.
		if (_goodsInfo == null)
		{
			return;
		}
		enterScene();
		regEnterDelegate(() =>
		{
			WCGGUIWndChatGoodsBuyConfirmBarForHorn.instance.OpenGoodsBuyWnd(_msgFlag, _goodsInfo);
		});
	}
}
