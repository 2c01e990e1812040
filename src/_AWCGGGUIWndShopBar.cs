using UnityEngine;
using GarvaFen;

public class _AWCGGGUIWndShopBar<T> : _AWCGGGUIBasicWnd<T> where T : WCGGGUIMonoCommonShopBar
{
	// Fields
	protected bool	_m_bIsStopTime = true;
	protected WCGGGUIWndShopGoodsGrid _m_wShopGoodsGrid;

	/// <summary>
	/// Countdown and left times are whole seconds on the Time.realtimeSinceStartup clock.
	/// </summary>
	protected long _m_lCountdownTime,	// 倒计时时间
				_m_lCurLeftTime,		// 当次_update运行中剩余时间.
				_m_lWinShowTime;		// 窗口显示时间

	protected EWCGShopType	_m_eShopType;

	protected LANRARIACommonShopMgr shopMgr;

	/// <summary>
	/// Created on show and discarded on hide, so the countdown only runs while the window is
	/// visible.
	/// </summary>
	private WCGMonoTaskFrameCall _m_ftFrameTask;

	// Methods
	public _AWCGGGUIWndShopBar (EWCGShopType _shopType) : base(GarvaFen.EALUIWndLayer.NORMAL) {
		this._m_eShopType = _shopType;
	}

	protected override string _monoAssetPath { get { return string.Empty; } }

	protected override string _monoObjName { get { return string.Empty; } }

	protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

	protected override void _onShowWnd()
	{
		// Every registration here must have a matching removal in _onHideWnd, or repeated show and
		// hide would stack handlers. This relies on shopMgr having been set in _onWndInitDone.
		this._initUpdateTask();
		WinMsg.RegisterMsg(WinMsgType.ON_LEVEL_UP, this._refreshShopGridInfo);
		// 卡片碎片改变
		WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, this._onCardChipChanged);
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _refreshResourcesChg;
		this.shopMgr.onShopInfoChg += this._onShopInfoUpdate;
		// 按照商店类型 更新数据 和 物品类型
		this.shopMgr.onShopGoodsListChanged += this._onShopGoodsListChanged;
		this.shopMgr.onShopGoodsInfoUpdate += this._onShopGoodsInfoUpdate;

		if (null != this._m_wShopGoodsGrid) {
			this._m_wShopGoodsGrid.showWnd();
		}

		// A countdown that has already passed means the cached list is stale, so a new list is
		// requested. Otherwise the cached list fills the grid right away.
		if (this.shopMgr.CountdownTime <= Time.realtimeSinceStartup) {
			this.shopMgr.sendReqShopGoodsListInfo();
		} else {
			this._refreshCountdownTime();
			_onShopGoodsListChanged(this.shopMgr.shopGoodsList);
		}
	}

	protected override void _onHideWnd()
	{
		this._discardUpdateTask();
		WinMsg.UnregisterMsg(WinMsgType.ON_LEVEL_UP, this._refreshShopGridInfo);
		WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, this._onCardChipChanged);
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _refreshResourcesChg;
		this.shopMgr.onShopInfoChg -= this._onShopInfoUpdate;
		this.shopMgr.onShopGoodsListChanged -= this._onShopGoodsListChanged;
		this.shopMgr.onShopGoodsInfoUpdate -= this._onShopGoodsInfoUpdate;
	}

	protected override void _onReset()
	{
		if (null != this._m_wShopGoodsGrid) {
			this._m_wShopGoodsGrid.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if (null != this._m_wShopGoodsGrid) {
			this._m_wShopGoodsGrid.discard();
		}
		this._m_wShopGoodsGrid = null;
	}

	protected override void _onWndInitDone()
	{
		if (null == this.wnd) {
			return;
		}
		// Without a manager for this shop type, the goods grid is never created and the grid
		// handlers return early.
		this.shopMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(this._m_eShopType);
		if (null == this.shopMgr) {
			Debug.LogError("错误！找不到商店类型: " + this._m_eShopType + "对应的商店数据管理器.");
			return;
		}
		this._m_wShopGoodsGrid = new WCGGGUIWndShopGoodsGrid (this.wnd.monoShopGrid, this._m_eShopType);
	}


	public void refreshShopGoodsPrice()
	{
		if (null == this._m_wShopGoodsGrid) {
			return;
		}
		this._m_wShopGoodsGrid.refreshShopGoodsPrice();
	}

	#region Update
	/// <summary>
	/// 释放 更新 任务
	/// </summary>
	private void _discardUpdateTask()
	{
		if (null != this._m_ftFrameTask) {
			this._m_ftFrameTask.discard();
		}
		this._m_ftFrameTask = null;
	}
	
	/// <summary>
	/// 初始化 更新 任务
	/// </summary>
	private void _initUpdateTask()
	{	
		this._discardUpdateTask();
		this._m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(this._update);
	}
	
	/// <summary>
	/// 更新
	/// </summary>
	protected void _update()
	{
		// The flag starts true, so nothing counts down until _refreshCountdownTime runs on a show
		// within the refresh time or after a shop info change.
		if (this._m_bIsStopTime) {
			return;
		}
		this._m_lCurLeftTime = this._m_lCountdownTime - (long)Time.realtimeSinceStartup;
		// The flag is set before sending the request so it is sent only once. The countdown
		// restarts when new shop info arrives or the window is shown with a cached countdown.
		if (this._m_lCurLeftTime <= 0) {
			// 停止计时.
			this._m_bIsStopTime = true;
			// 发送数据包.

			this.shopMgr.sendReqShopGoodsListInfo();
			return;
		}
		// 隔一秒刷新时间
		if (this._m_lWinShowTime != this._m_lCurLeftTime) {
			this._m_lWinShowTime = this._m_lCurLeftTime;
			this._setCountdownTimeView(this._m_lWinShowTime);
		}
	}

	/// <summary>
	/// 重新 设置 倒计时 时间
	/// </summary>
	protected void _refreshCountdownTime()
	{
		this._m_lCountdownTime = this.shopMgr.CountdownTime;
		// A shop with no countdown (0) does not count down.
		this._m_bIsStopTime = (0 == this._m_lCountdownTime);
	}

	/// <summary>
	/// 设置 倒计时 展示的时间的UI
	/// </summary>
	/// <param name="_time">剩余时间</param>
	protected void _setCountdownTimeView(long _time)
	{
		// A zero or negative time is never drawn; the label keeps its last value.
		if (null == this.wnd || _time <= 0) {
			return;
		}
		// Hours are not wrapped at 24. For example, 3725 shows as 01:02:05 and 90000 shows as
		// 25:00:00.
		ALUGUICommon.setLabelTxt(this.wnd.countdownTxt, string.Format("{0:D2}:{1:D2}:{2:D2}", _time/3600, (_time%3600)/60, _time%60));
	}
	
	#endregion

	/// <summary>
	/// 商店 信息 变化
	/// </summary>
	protected void _onShopInfoUpdate(EWCGShopType _shopType)
	{
		this._refreshCountdownTime();
	}

	/// <summary>
	/// 商店物品列表 变化，重新 刷新 商店物品列表
	/// </summary>
	/// <param name="_goodsList">Goods list.</param>
	protected void _onShopGoodsListChanged(System.Collections.Generic.List<LANRARIAShopGoodsInfo> _goodsList)
	{
		if (null == this._m_wShopGoodsGrid) {
			return;
		}
		// A null or empty list leads to a new request instead of clearing the grid.
		if (null == _goodsList || _goodsList.Count == 0) {
			this.shopMgr.sendReqShopGoodsListInfo();
			return;
		}
		this._m_wShopGoodsGrid.refreshGoodsList(_goodsList);
	}

	protected void _onShopGoodsInfoUpdate (LANRARIAShopGoodsInfo _goodsInfo)
	{
		if (null == this._m_wShopGoodsGrid || null == _goodsInfo) {
			return;
		}
		this._m_wShopGoodsGrid.onShopGoodsInfoUpdate(_goodsInfo);
	}

	protected void _refreshShopGridInfo(object[] _objs)
	{
		if (null == this._m_wShopGoodsGrid) {
			return;
		}
		this._m_wShopGoodsGrid.refreshShopGridInfo();
	}

	protected void _onCardChipChanged (params object[] objs) 
	{
		// The third message argument is read as the card id.
		LANRARIAShopGoodsInfo _shopGoodsInfo = this.shopMgr.getShopGoodsInfoByCardId((long)objs[2]);
		if (null == _shopGoodsInfo) {
			return;
		}
		this._onShopGoodsInfoUpdate(_shopGoodsInfo);
	}

	private void _refreshResourcesChg (EWCGCurrency _resType, long _srcValue, long _value) {
		if (null == this.wnd) {
			return;
		}
		this.refreshShopGoodsPrice();
	}
}
