/*
 * Shows a countdown shop bar. The prefab comes from the path given at construction, and once it
 * loads, the bar fetches the shop manager for its shop type and builds a goods grid over the
 * prefab's grid mono. Showing the bar subscribes to level-up, card-chip and resource-count
 * messages and to the manager's events. It also starts a per-frame task that counts down to the
 * manager's target time and requests a new goods list when that time passes. Hiding undoes both.
 * Goods lists and single-goods updates flow from the manager into the grid.
 */
using GarvaFen;
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndCommmonShopBar : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoCommonShopBar>
{
	private string _m_sAssetPath;
	private string _m_sObjName;
	private EWCGShopType _m_eShopType;
	private WCGGGUIWndShopGoodsGrid _m_wShopGoodsGrid = null;
	/// <summary>
	/// Starts true so _update does nothing until a countdown target has been taken from the
	/// manager.
	/// </summary>
	private bool _m_bIsStopTime = true;
	/// <summary>
	/// Compared with Time.realtimeSinceStartup, so it is a target in seconds on that clock.
	/// </summary>
	private long _m_lCountdownTime = 0; // 系统传过来的时间
	private long _m_lCurLeftTime = 0; // 当前时间
	/// <summary>
	/// Holds the last remaining-seconds value drawn, so the label is rewritten only when that value
	/// changes.
	/// </summary>
	private long _m_lWinShowTime = 0; // 上一次窗口更新时间

	private LANRARIACommonShopMgr shopMgr = null;
	private WCGMonoTaskFrameCall _m_ftFrameTask = null;

	public WCGGGUIWndCommmonShopBar
		(
			WCGCommonAssetPathInfo _assetPathInfo,
			Transform _parent,
			EWCGShopType _shopType
		)
		: base(_parent)
	{
		_m_sAssetPath = _assetPathInfo.assetPath;
		_m_sObjName = _assetPathInfo.wndObjName;
		_m_eShopType = _shopType;
	}

	protected override string _monoAssetPath
	{
		get
		{
			return _m_sAssetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return _m_sObjName;
		}
	}

	protected override ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}

	protected override Texture _defaultReplaceTexture
	{
		get
		{
			return WCGGameCommonInfo.instance.obj.defaultTexture;
		}
	}

	protected override _AALUITextureCacheMgr _textureCacheMgr
	{
		get
		{
			return WCGGGUITextureCacheMgr.instance;
		}
	}

	protected override void _onShowWnd()
	{
		if (_m_wShopGoodsGrid != null)
		{
			_m_wShopGoodsGrid.showWnd();
		}

		_initUpdateTask();
		
		// Every subscription here has a matching removal in _onHideWnd. Without it, each re-show
		// would add another handler.
		WinMsg.RegisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
		WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _refreshResourcesChg;

		if (shopMgr != null)
		{
			shopMgr.onShopInfoChg += _onShopInfoUpdate;
			shopMgr.onShopGoodsListChanged += _onShopGoodsListChanged;
			shopMgr.onShopGoodsInfoUpdate += _onShopGoodsInfoUpdate;

			// When the stored target has already passed, a fresh list is requested instead of
			// drawing stale goods. Otherwise the countdown resumes and the cached list is drawn at
			// once.
			if (shopMgr.CountdownTime <= Time.realtimeSinceStartup)
			{
				shopMgr.sendReqShopGoodsListInfo();
			}
			else
			{
				_m_lCountdownTime = shopMgr.CountdownTime;
				_m_bIsStopTime = false;
				_onShopGoodsListChanged(shopMgr.shopGoodsList);
			}
		}
	}

	protected override void _onHideWnd()
	{
		// Stops the frame task so the countdown does not run or send requests while the bar is
		// hidden.
		_discardUpdateTask();
		
		WinMsg.UnregisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
		WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _refreshResourcesChg;

		if (shopMgr != null)
		{
			shopMgr.onShopInfoChg -= _onShopInfoUpdate;
			shopMgr.onShopGoodsListChanged -= _onShopGoodsListChanged;
			shopMgr.onShopGoodsInfoUpdate -= _onShopGoodsInfoUpdate;
		}
	}

	protected override void _onReset()
	{
		if (_m_wShopGoodsGrid != null)
		{
			_m_wShopGoodsGrid.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if (_m_wShopGoodsGrid != null)
		{
			_m_wShopGoodsGrid.discard();
		}
		_m_wShopGoodsGrid = null;

		shopMgr = null;
	}

	protected override void _onWndInitDone()
	{
		if (wnd == null)
			return;

		// When no manager exists for the type, no grid is created, and every handler that needs
		// the grid returns early.
		shopMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(_m_eShopType);

		if (shopMgr == null)
		{
			Debug.LogError("商店配置错误，获取不到对应的商店数据管理对象，" + _m_eShopType);
			return;
		}

		_m_wShopGoodsGrid = new WCGGGUIWndShopGoodsGrid(wnd.monoShopGrid, _m_eShopType);
	}

	/**
		刷新商品价格
	*/
	public void refreshShopGoodsPrice()
	{
		if (_m_wShopGoodsGrid == null)
		{
			return;
		}

		_m_wShopGoodsGrid.refreshShopGoodsPrice();
	}

	// private method
	void _discardUpdateTask()
	{
		if (_m_ftFrameTask != null)
		{
			_m_ftFrameTask.discard();
		}

		_m_ftFrameTask = null;
	}

	void _initUpdateTask()
	{
		_discardUpdateTask();

		// Because the old task is discarded first, repeated shows leave only one task.
		_m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
	}

	/**
		每帧更新显示
	*/
	void _update()
	{
		// Stays stopped until a show or _onShopInfoUpdate supplies a countdown target, and stops
		// again after one restock request so it isn't re-sent every frame.
		if (_m_bIsStopTime)
		{
			return;
		}

		// The cast truncates the clock. Example: target 3700 at realtime 100.9 gives 3700 - 100 =
		// 3600 seconds left.
		_m_lCurLeftTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;

		if (_m_lCurLeftTime <= 0)
		{
			_m_bIsStopTime = true;

			if (shopMgr != null)
			{
				shopMgr.sendReqShopGoodsListInfo();
			}

			return;
		}

		// The clock value is truncated to whole seconds, so this redraws about once per second
		// rather than every frame.
		if (_m_lWinShowTime != _m_lCurLeftTime)
		{
			_m_lWinShowTime = _m_lCurLeftTime;
			_setCountdownTimeView(_m_lWinShowTime);
		}
	}
	
	void _refreshShopGridInfo(object[] _objs)
	{
		if (null == wnd || (!isShow) || _m_wShopGoodsGrid == null)
		{
			return;
		}

		_m_wShopGoodsGrid.refreshShopGridInfo();
	}

	void _onCardChipChanged(params object[] objs)
	{
		if (wnd == null || !isShow || shopMgr == null)
		{
			return;
		}

		// The message's third argument is read as the card id and unboxed as long. The lookup
		// finds the goods selling that card's chips, if any.
		LANRARIAShopGoodsInfo goods = shopMgr.getShopGoodsInfoByCardId((long)objs[2]);
		if (goods == null)
		{
			return;
		}

		_onShopGoodsInfoUpdate(goods);
	}

	void _refreshResourcesChg(EWCGCurrency _resType, long _srcValue, long _value)
	{
		if (null == wnd || (!isShow))
		{
			return;
		}

		refreshShopGoodsPrice();
	}

	void _setCountdownTimeView(long _time)
	{
		if (null == wnd || _time <= 0)
		{
			return;
		}

		// Splits seconds into hours, minutes and seconds. Example: 3725 becomes 01:02:05, and 3600
		// becomes 01:00:00.
		ALUGUICommon.setLabelTxt(wnd.countdownTxt, string.Format("{0:D2}:{1:D2}:{2:D2}", _time / 3600, _time % 3600 / 60, _time % 60));
	}

	void _onShopGoodsListChanged(List<LANRARIAShopGoodsInfo> _goodsList)
	{
		if (_m_wShopGoodsGrid == null || !isShow)
		{
			return;
		}

		// A null or empty list does not clear the grid. It triggers another request to the
		// manager.
		if (_goodsList == null || _goodsList.Count == 0)
		{
			if (shopMgr != null)
			{
				shopMgr.sendReqShopGoodsListInfo();
			}
			return;
		}

		_m_wShopGoodsGrid.refreshGoodsList(_goodsList);
	}

	void _onShopGoodsInfoUpdate(LANRARIAShopGoodsInfo _goodsInfo)
	{
		if (null == wnd || (!isShow) || _m_wShopGoodsGrid == null || _goodsInfo == null)
		{
			return;
		}

		_m_wShopGoodsGrid.onShopGoodsInfoUpdate(_goodsInfo);
	}

	void _onShopInfoUpdate(EWCGShopType _shopType)
	{
		if (null == wnd || (!isShow) || shopMgr == null)
		{
			return;
		}

		// The countdown target is copied and the frame update restarts,
		// unless the shop has no countdown (0).
		_m_lCountdownTime = shopMgr.CountdownTime;
		_m_bIsStopTime = (0 == _m_lCountdownTime);
	}
}
