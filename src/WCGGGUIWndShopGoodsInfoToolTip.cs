/*
 * Holds a tooltip window on the addition layer, created on first access. It wraps one goods cell
 * built without per-goods prefab loading and forwards show, hide, reset and discard to that cell.
 * initGoodsInfo fills the cell, and the back button quits the tooltip's addition scene.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndShopGoodsInfoToolTip : _AWCGGGUIBasicWnd<WCGGGUIMonoShopGoodsInfoToolTip>
{
	private static WCGGGUIWndShopGoodsInfoToolTip _g_instance = null;
	private WCGGGUIWndShopGoodsItem _m_wGoods = null;

	public WCGGGUIWndShopGoodsInfoToolTip()
		: base(EALUIWndLayer.ADDITION)
	{

	}

	public static WCGGGUIWndShopGoodsInfoToolTip instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndShopGoodsInfoToolTip();
			}

			return _g_instance;
		}
	}

	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoShopGoodsInfoToolTip.assetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoShopGoodsInfoToolTip.objName;
		}
	}

	protected override ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}

	protected override void _onDiscard()
	{
		if (_m_wGoods != null)
		{
			_m_wGoods.discard();
		}
		_m_wGoods = null;
	}

	protected override void _onHideWnd()
	{
		if (_m_wGoods != null)
		{
			_m_wGoods.hideWnd();
		}
	}

	protected override void _onReset()
	{
		if (_m_wGoods != null)
		{
			_m_wGoods.resetWnd();
		}
	}

	protected override void _onShowWnd()
	{
		if (_m_wGoods != null)
		{
			_m_wGoods.showWnd();
		}
	}

	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}

		// Passing false means setGoodsInfo on this cell never loads the goods' shop prefab.
		_m_wGoods = new WCGGGUIWndShopGoodsItem(wnd.goods,false);
		ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);
	}

	void _onClickBackBtn(GameObject _go)
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGoodsInfoToolTip>.instance.quitScene();
	}
	public void initGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo)
	{
		// Does nothing until window init has built the cell, or when the goods is null.
		if (_m_wGoods != null && _goodsInfo != null)
		{
			_m_wGoods.setGoodsInfo(_goodsInfo);
		}
	}
}
