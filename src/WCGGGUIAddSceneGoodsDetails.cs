/*
 * Shows a goods-detail bar over a transparent backdrop. Entering starts the backdrop scene and the
 * bar's load, and a step counter with a total of 2 calls setSceneInited once both report done.
 * Quitting leaves the backdrop scene and discards the bar. EnterScene ignores null goods and opens
 * the detail from an enter delegate.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneGoodsDetails : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGoodsDetails>
{
	// Self Properties & Methods (本类属性和方法)

	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		
		// 加载阶段自增计数器 负责多个加载指令的流程控制
		ALStepCounter t_sc = new ALStepCounter();
		t_sc.chgTotalStepCount(2);
		t_sc.regAllDoneDelegate(setSceneInited);
		
		// 1.加载遮罩
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(t_sc.addDoneStepCount);
		
		// 2.加载商品详情界面
		WCGGGUIWndShopGoodsDetailsBar.instance.load(t_sc.addDoneStepCount);
	}
	
	protected override void _onQuitScene()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
		WCGGGUIWndShopGoodsDetailsBar.instance.discard();
	}
	
	protected override void _onSceneInited()
	{
		// Set only after both loads finish, this makes quitScene the backdrop's click operation.
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
	}

	public void EnterScene(LANRARIAShopGoodsInfo _goodsInfo)
	{
		if(_goodsInfo == null)
		{
			return;
		}
		enterScene();
		regEnterDelegate(()=>{WCGGGUIWndShopGoodsDetailsBar.instance.OpenGoodsDetailsWnd(_goodsInfo);});
	}
}

// EOF
