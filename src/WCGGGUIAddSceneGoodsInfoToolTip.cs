/*
 * Shows a goods tooltip over a transparent backdrop whose click operation is quitScene. A step
 * counter with a total of 2 calls setSceneInited once both the backdrop scene and the tooltip
 * window report loaded, and quitting reverses both. showGoodsInfo ignores null goods, enters the
 * scene, and from an enter delegate shows the window before filling it.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIAddSceneGoodsInfoToolTip : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGoodsInfoToolTip>
{
	// Self Properties & Methods (本类属性和方法)

	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		// 加载阶段自增计数器 负责多个加载指令的流程控制
		ALStepCounter t_sc = new ALStepCounter();
		// Two steps, one for each addDoneStepCount callback below; another load would need a
		// higher total.
		t_sc.chgTotalStepCount(2);
		t_sc.regAllDoneDelegate(setSceneInited);
		
		// 1.加载遮罩
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(t_sc.addDoneStepCount);
		
		// 2.加载商品信息提示界面
		WCGGGUIWndShopGoodsInfoToolTip.instance.load(t_sc.addDoneStepCount);
	}
	
	protected override void _onQuitScene()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
		WCGGGUIWndShopGoodsInfoToolTip.instance.discard();
	}
	
	protected override void _onSceneInited()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
	}

	public void showGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo)
	{
		if(_goodsInfo == null)
		{
			return;
		}
		enterScene();
		regEnterDelegate(()=>{
			WCGGGUIWndShopGoodsInfoToolTip.instance.showWnd();
			WCGGGUIWndShopGoodsInfoToolTip.instance.initGoodsInfo(_goodsInfo);
		});
	}
}

// EOF
