/*
 * Shows the replacement-count check dialog. refreshWindow stores a WCGTimesPrice and two
 * callbacks, then shows the gem cost when it is above zero or a no-cost text otherwise; the left
 * and right buttons call the stored callbacks. While shown, the dialog listens to player resource
 * changes to recolor the cost by whether enough gems are held, and it stops listening on hide.
 * Callbacks registered through regDelegateOnWndHide run once on hide and are cleared.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 
/// 任务替换次数检测
/// 
/// Time: 2014-03-24 22:28
/// 
/// </summary>
public class WCGGGUIWndTaskReplaceTimesCheck : _AWCGGGUIBasicWnd<WCGGGUIMonoTaskReplaceTimesCheck>
{

	private static WCGGGUIWndTaskReplaceTimesCheck _g_instance = new WCGGGUIWndTaskReplaceTimesCheck();
	public static WCGGGUIWndTaskReplaceTimesCheck instance
	{
		get
		{
			if (null == _g_instance)
			{
				_g_instance = new WCGGGUIWndTaskReplaceTimesCheck();
			}

			return _g_instance;
		}
	}
	protected WCGGGUIWndTaskReplaceTimesCheck() : base(EALUIWndLayer.NORMAL)
	{
	}

	// ============================================================================================
	// ABasicWnd 方法
	// ============================================================================================
	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoTaskReplaceTimesCheck.assetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoTaskReplaceTimesCheck.objName;
		}
	}

	protected override ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}

	protected override void _onShowWnd()
	{
		// Paired with the removal in _onHideWnd, so each show adds one handler and each hide
		// removes it.
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onResourceCountChg;
	}

	protected override void _onHideWnd()
	{
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onResourceCountChg;

		if (this._m_dOnWndHide != null)
		{
			_m_dOnWndHide();
			_m_dOnWndHide = null;
		}
	}

	protected override void _onReset()
	{
		if (this._m_wPlayerResCostWnd != null)
		{
			this._m_wPlayerResCostWnd.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if (this._m_wPlayerResCostWnd != null)
		{
			this._m_wPlayerResCostWnd.discard();
		}

		_m_wPlayerResCostWnd = null;
		_m_dClickLeftBtnDelegate = null;
		_m_dClickRightBtnDelegate = null;
		_m_dOnWndHide = null;
	}

	protected override void _onWndInitDone()
	{
		if (null == this.wnd)
		{
			return;
		}

		if (null != this.wnd.monoPlayerResCost)
		{
			this._m_wPlayerResCostWnd = new WCGGGUIWndCommonPlayerResItem(this.wnd.monoPlayerResCost);
		}

		// 关闭
		ALUGUICommon.combineBtnClick(this.wnd.btnClose, _onClictCloseButton);

		// 左按钮
		ALUGUICommon.combineBtnClick(this.wnd.leftBtn, _onClickLeftButton);

		// 右按钮
		ALUGUICommon.combineBtnClick(this.wnd.rightBtn, _onClickRightButton);
	}

	// =========================================================================================================
	// 对外方法
	// =========================================================================================================
	private WCGGGUIWndCommonPlayerResItem _m_wPlayerResCostWnd;

	private Action _m_dClickLeftBtnDelegate;
	private Action _m_dClickRightBtnDelegate;
	private Action _m_dOnWndHide;

	private WCGTimesPrice _m_tpTimesPrice;

	/// <summary>
	/// 
	/// 刷新界面
	/// 
	/// </summary>
	public void refreshWindow(WCGTimesPrice _timesPrice, Action _clickLeftBtnDelegate, Action _clickRightBtnDelegate)
	{
		// A null price returns early and keeps the previous price and callbacks.
		if (_timesPrice == null)
		{
			return;
		}

		this._m_tpTimesPrice = _timesPrice;
		this._m_dClickLeftBtnDelegate = _clickLeftBtnDelegate;
		this._m_dClickRightBtnDelegate = _clickRightBtnDelegate;

		// 货币数量
		if (_m_wPlayerResCostWnd != null)
		{
			if (_timesPrice.gem_cost > 0)
			{
				this._m_wPlayerResCostWnd.showWnd();
				this._m_wPlayerResCostWnd.setItem(EWCGCurrency.GEM, (long)_timesPrice.gem_cost);
				// The cost text color follows isResourceEnough for this cost, and
				// _onResourceCountChg repeats the same check when resources change.
				this._m_wPlayerResCostWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _timesPrice.gem_cost, false));
			}
			else
			{
				this._m_wPlayerResCostWnd.hideWnd();
			}
		}

		// Example: gem_cost 50 fills task_replace_times_check with 50. The zero-cost price built
		// for free replacements takes the else branch.
		if (_timesPrice.gem_cost > 0)
		{
			ALUGUICommon.setLabelTxt(this.wnd.textLabel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*task_replace_times_check", _timesPrice.gem_cost));
		}
		else
		{
			// 啥都不花
			ALUGUICommon.setLabelTxt(this.wnd.textLabel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*replace_task_check"));
		}
	}

	public void regDelegateOnWndHide(Action _action)
	{
		if (_action == null)
		{
			return;
		}

		if (this._m_dOnWndHide == null)
		{
			this._m_dOnWndHide = _action;
		}
		else
		{
			this._m_dOnWndHide += _action;
		}
	}

	// ============================================================
	// 内部方法
	// ============================================================
	private void _onClictCloseButton(GameObject _go)
	{
		// Rolls back whatever is on top of the UI queue, not a node of a specific type.
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
	}

	private void _onClickLeftButton(GameObject _go)
	{
		// Does nothing when the caller gave no callback for this side.
		if (this._m_dClickLeftBtnDelegate != null)
		{
			this._m_dClickLeftBtnDelegate();
		}
	}

	private void _onClickRightButton(GameObject _go)
	{
		if (this._m_dClickRightBtnDelegate != null)
		{
			this._m_dClickRightBtnDelegate();
		}
	}

	private void _onResourceCountChg(EWCGCurrency _type, long _srcValue, long _nowValue)
	{
		// Any currency change triggers the check, but only gem sufficiency is recomputed, against
		// the price from the latest refreshWindow.
		if (_m_wPlayerResCostWnd != null && _m_tpTimesPrice != null)
		{
			this._m_wPlayerResCostWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _m_tpTimesPrice.gem_cost, false));
		}
	}
}
